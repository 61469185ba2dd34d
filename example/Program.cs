using System;
using System.Collections.ObjectModel;
using System.Linq;
using Apollo.Core;
using Dev_Testing.ViewModels;

namespace Dev_Testing
{
    /// <summary>
    /// Plays the view's part: selects the first line, searches each argument as a product code
    /// typed into the search box, then adds a line.
    /// </summary>
    public class Program
    {
        // Like a view's binding: Details is read once, and again only when it is announced.
        private static ObservableCollection<Detail> boundDetails;

        public static void Main(string[] args)
        {
            MasterViewModel vm = new MasterViewModel();
            boundDetails = vm.Details;
            vm.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Details")
                    boundDetails = vm.Details;
            };
            PrintLines(vm);

            vm.SelectedDetail = boundDetails.First();
            foreach (string code in args)
            {
                Console.WriteLine("Search " + code + ":");
                vm.SearchCommand.Execute(code);
                PrintLines(vm);
            }

            Console.WriteLine("Add a line:");
            vm.AddDetailCommand.Execute(new Detail() { Id = Guid.NewGuid() });
            PrintLines(vm);
        }

        private static void PrintLines(MasterViewModel vm)
        {
            Console.WriteLine("Master " + vm.Master.Name);
            foreach (Detail d in boundDetails)
            {
                Console.WriteLine("  " + d.Id + "  " + (d.Product?.ProductCode ?? "-") + " "
                    + (d.Product?.ProductName ?? "-") + "  ProductId " + d.ProductId);
            }
        }
    }
}
