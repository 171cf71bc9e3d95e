/*
 * Presents one customer tag through its label only, copied from the tag when the view model is
 * built.
 */
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class CustomerTagViewModel : ViewModelBase
    {
        private string _libelle;

        internal CustomerTagViewModel(CustomerTag tag, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.Libelle = tag.Label;
        }

        public string Libelle
        {
            get
            {
                return _libelle;
            }
            set
            {
                _libelle = value;
            }
        }
    }
}
