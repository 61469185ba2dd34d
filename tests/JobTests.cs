/*
 * Checks the sample data source, the validation limits of the entities, and how the master view
 * model's commands and change notifications behave. Several tests ask DataStub for a fresh master
 * document, and the products it hands out are shared across those calls. Each view model test
 * builds its own MasterViewModel, so only the product list is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using Apollo.Core;
using Dev_Testing.ViewModels;
using Xunit;

namespace Dev_Testing.Tests
{
    // One class, so the tests that touch DataStub's shared products never run side by side.
    public class JobTests
    {
        private static bool IsValid(object entity)
        {
            // Passing true checks every validation attribute, not only required ones, so the
            // length limits count. The null results list means only the pass or fail answer is
            // kept.
            return Validator.TryValidateObject(entity, new ValidationContext(entity), null, true);
        }

        [Fact]
        public void GetMasterDocBuildsDoc1AndReusesItsProducts()
        {
            Master first = DataStub.GetMasterDoc();
            Master second = DataStub.GetMasterDoc();

            Assert.Equal("Doc1", first.Name);
            Assert.Equal(new[] { "123", "456" }, first.Details.Select(d => d.Product.ProductCode));
            Assert.All(first.Details, d => Assert.Same(first, d.Master));
            // Comparing product sequences across two calls, together with a count of 2, shows that
            // repeated calls reuse the same products rather than adding new ones.
            Assert.Equal(first.Details.Select(d => d.Product), second.Details.Select(d => d.Product));
            Assert.Equal(2, DataStub.Products.Count);
        }

        [Fact]
        public void EntitiesFollowTheirRules()
        {
            // The limits sit at the boundary: a 50-character name passes and 51 fails, and so does
            // a missing name.
            Assert.True(IsValid(new Master { Name = new string('a', 50) }));
            Assert.False(IsValid(new Master()));
            Assert.False(IsValid(new Master { Name = new string('a', 51) }));
            // A nine-character code passes and ten fails.
            Assert.True(IsValid(new Product { ProductCode = "123456789" }));
            Assert.False(IsValid(new Product()));
            Assert.False(IsValid(new Product { ProductCode = "1234567890" }));
        }

        [Fact]
        public void NewViewModelHoldsTheSampleDocument()
        {
            MasterViewModel vm = new MasterViewModel();

            Assert.Equal("Doc1", vm.Master.Name);
            Assert.Equal(2, vm.Details.Count);
            Assert.Equal(vm.Master.Details, vm.Details);
        }

        [Fact]
        public void SearchCommandSetsTheSelectedLinesProduct()
        {
            MasterViewModel vm = new MasterViewModel();
            Detail line = vm.Details.First();
            vm.SelectedDetail = line;
            ICommand search = vm.SearchCommand;
            // Single throws if the stub holds no product coded "456" or more than one.
            Product known = DataStub.Products.Single(p => p.ProductCode == "456");

            search.Execute("456");
            Assert.Same(known, line.Product);
            Assert.Equal(known.ProductKey, line.ProductId);

            // A null code leaves the line's previous product in place.
            search.Execute(null);
            Assert.Same(known, line.Product);
            Assert.Equal(known.ProductKey, line.ProductId);

            // An unknown code clears the product, and ProductId falls back to Guid.Empty.
            search.Execute("999");
            Assert.Null(line.Product);
            Assert.Equal(Guid.Empty, line.ProductId);

            // A code searched before any line is selected must not throw.
            new MasterViewModel().SearchCommand.Execute("456");
        }

        [Fact]
        public void AddDetailCommandAddsALineToTheMaster()
        {
            MasterViewModel vm = new MasterViewModel();
            ICommand add = vm.AddDetailCommand;
            Detail line = new Detail { Id = Guid.NewGuid() };
            List<string> raised = new List<string>();
            vm.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            add.Execute(line);
            // The null add is ignored. Three lines means the two sample lines plus the added one,
            // and only one "Details" notification is expected.
            add.Execute(null);

            // A bound view re-reads Details only when told that it changed.
            Assert.Equal(new[] { "Details" }, raised);
            Assert.Equal(3, vm.Master.Details.Count);
            Assert.Contains(line, vm.Details);
            Assert.Same(vm.Master, line.Master);
        }

        [Fact]
        public void SettingAnotherMasterRaisesPropertyChanged()
        {
            MasterViewModel vm = new MasterViewModel();
            List<string> raised = new List<string>();
            vm.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            // Assigning the same master again must raise nothing. Only a different instance raises
            // "Master".
            vm.Master = vm.Master;
            Assert.Empty(raised);

            vm.Master = DataStub.GetMasterDoc();
            Assert.Equal(new[] { "Master" }, raised);
        }
    }
}
