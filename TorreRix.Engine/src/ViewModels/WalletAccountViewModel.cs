/*
 * Holds a wallet account's account, licence and workflow details as plain fields, each exposed
 * through a get/set property, and builds new instances from raw objects through
 * ConvertToViewModel.
 */
namespace TorreRix.Engine.ViewModels
{
    public partial class WalletAccountViewModel : ViewModelBase, IViewModelConverter<WalletAccountViewModel>
    {
        private string _name;
        private string _label;
        private string _licenceCode;
        private bool _isDefault;
        private string _counter;
        private string _workflowName;
        private int _workflowRevision;
        private string _workflowLabel;
        private bool _isSomebodyLogged;

        /// <summary>
        /// Casts toConvert to WalletAccount, so any other type throws InvalidCastException while
        /// null goes through the cast as null. The instance this is called on stays unchanged and a
        /// new view model is returned.
        /// </summary>
        public WalletAccountViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new WalletAccountViewModel((WalletAccount)toConvert, workflowContext);
        }

        /// <summary>
        /// Each property only reads or writes its backing field, with no validation or change
        /// notification in these accessors.
        /// </summary>
        public string Name { get => _name; set => _name = value; }
        public string Label { get => _label; set => _label = value; }
        public string LicenceCode { get => _licenceCode; set => _licenceCode = value; }
        public bool IsDefault { get => _isDefault; set => _isDefault = value; }
        public string Counter { get => _counter; set => _counter = value; }
        public string WorkflowName { get => _workflowName; set => _workflowName = value; }
        public int WorkflowRevision { get => _workflowRevision; set => _workflowRevision = value; }
        public string WorkflowLabel { get => _workflowLabel; set => _workflowLabel = value; }
        public bool IsSomebodyLogged { get => _isSomebodyLogged; set => _isSomebodyLogged = value; }
    }
}
