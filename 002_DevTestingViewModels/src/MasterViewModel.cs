/*
 * Backs a master-detail view. The constructor loads a Master from DataStub and wires two commands.
 * The add command attaches a Detail to that Master and raises a change for Details, whose getter
 * copies the master's list into a new collection. The search command looks up a product by code in
 * DataStub and assigns it to the currently selected detail line, so SelectedDetail must be set
 * first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Commands;
using Apollo.Core;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Dev_Testing.ViewModels
{
     public class MasterViewModel  : INotifyPropertyChanged
    {
        private Master master;

        public event PropertyChangedEventHandler PropertyChanged;

        private DelegateCommand<string> searchCommand;

        private DelegateCommand<Detail> addDetailCommand;

        private string _masterCode;

        private Product _selectedProduct;

        private Detail _selectedDetail;

        private ICommand _loadCommand;

        public MasterViewModel()
        {
            SearchCommand = new DelegateCommand<string>(SearchProductCommandExecuted);

            AddDetailCommand = new DelegateCommand<Detail>(AddDetailCommandExecuted);

            Master = DataStub.GetMasterDoc();
        }

        /// <summary>
        /// Each read returns a fresh copy, so items added to this collection never reach
        /// Master.Details. Adds must go through AddDetailCommand, whose Details notification makes
        /// the view fetch a new copy.
        /// </summary>
        public ObservableCollection<Detail> Details => new ObservableCollection<Detail>(Master.Details);

        /// <summary>
        /// Anything that is not a Detail, including null, is ignored. The back-reference is set
        /// before the line joins the master's list; then Details is announced, so a bound view
        /// reads it again.
        /// </summary>
        private void AddDetailCommandExecuted(object param)
        {
            var detail = param as Detail;

            if (null != detail)
            {
                detail.Master = Master;
                Master.Details.Add(detail);
                OnPropertyChanged("Details");
            }
        }

        /// <summary>
        /// A null code, or no selected line, changes nothing. An unknown code clears the line's
        /// product and sets ProductId to Guid.Empty, so the id always matches the assigned product.
        /// </summary>
        private void SearchProductCommandExecuted(string param)
        {
            if (null == param || null == SelectedDetail) return;

            // Codes compare with ordinal, case-sensitive string equality, and the first matching
            // product wins, so "abc" does not find a product coded "ABC".
            var prod = DataStub.Products.FirstOrDefault(p => p.ProductCode == param.ToString());

            SelectedDetail.Product = prod;
            if (null != prod)
                SelectedDetail.ProductId = prod.ProductKey;
            else
                SelectedDetail.ProductId = System.Guid.Empty;
        }

        public DelegateCommand<string> SearchCommand { get => searchCommand; set => searchCommand = value; }

        public DelegateCommand<Detail> AddDetailCommand { get => addDetailCommand; set => addDetailCommand = value; }     
        
        public string MasterCode { get => _masterCode; set => _masterCode = value; }
        
        public Product SelectedProduct { get => _selectedProduct; set => _selectedProduct = value; }
        
        /// <summary>
        /// Setting this raises no change notification. The search command reads whatever value is
        /// current when it runs.
        /// </summary>
        public Detail SelectedDetail { get => _selectedDetail; set => _selectedDetail = value; }
       
        public ICommand LoadCommand { get => _loadCommand; set => _loadCommand = value; }     

        public Master Master
        {
            get { return master; }
            set
            {
                // This is a reference comparison, so assigning the same Master again raises
                // nothing.
                if (master != value)
                {
                    master = value;
                    this.OnPropertyChanged("Master");
                }
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null invocation. CallerMemberName fills in the name when
            // a property calls without arguments.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
