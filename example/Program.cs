using System;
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
        public static void Main(string[] args)
        {
            MasterViewModel vm = new MasterViewModel();
            PrintLines(vm);

            vm.SelectedDetail = vm.Details.First();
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
            foreach (Detail d in vm.Details)
            {
                Console.WriteLine("  " + d.Id + "  " + (d.Product?.ProductCode ?? "-") + " "
                    + (d.Product?.ProductName ?? "-") + "  ProductId " + d.ProductId);
            }
        }
    }
}
