/*
 * Maps a customer DTO onto a view model whose property names differ from the DTO's. Label goes to
 * Libelle, AgencyCode to CodeAgence, CustomerFamilyCode to CodeFamilleClient and IsEnabled to
 * Actif.
 */
using TorreRix.Shared;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class CustomerViewModel : ViewModelBase, IViewModelConverter<CustomerViewModel>
    {
        public CustomerViewModel()
        {
        }

        /// <summary>
        /// Unlike the address and country view models, this constructor passes the workflow context
        /// to the base class.
        /// </summary>
        public CustomerViewModel(API.DispatchUser.Customers.CustomerV1Dto customer, WorkflowContext workflowContext) : base(workflowContext)
        {
            this.Id = customer.Id;
            this.Code = customer.Code;
            this.Libelle = customer.Label;
            this.CodeAgence = customer.AgencyCode;
            this.CodeFamilleClient = customer.CustomerFamilyCode;
            this.Actif = customer.IsEnabled;
        }

        public string Id { get; set; }
        
        public bool Actif { get; set; }
        
        public string Code{ get; set; }
        
        public string Libelle { get; set; }

        public string CodeAgence { get; set; }

        public string CodeFamilleClient { get; set; }

        /// <summary>
        /// A toConvert that is not a CustomerV1Dto throws InvalidCastException.
        /// </summary>
        public CustomerViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new CustomerViewModel((API.DispatchUser.Customers.CustomerV1Dto)toConvert, workflowContext);
        }
    }
}
