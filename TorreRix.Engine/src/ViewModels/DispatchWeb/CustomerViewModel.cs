using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using System;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// Classe représentant le modèle de vue pour un client
    /// </summary>
    public sealed class CustomerViewModel : ViewModelBase, IViewModelConverter<CustomerViewModel>
    {
        public CustomerViewModel()
        {
        }

        /// <summary>
        /// Constructeur 
        /// </summary>
        public CustomerViewModel(Customer customer)
        {
            // Rejected up front so a missing record fails with ArgumentNullException naming the
            // parameter instead of a later null dereference.
            if (customer == null)
                throw new ArgumentNullException("customer");

            // Label is stored as Libelle, Agency as CodeAgence and FamilyCode as
            // CodeFamilleClient.
            this.Code = customer.Code;
            this.Libelle = customer.Label;
            this.CodeAgence = customer.Agency;
            this.CodeFamilleClient = customer.FamilyCode;
        }

        public CustomerViewModel ConvertToViewModel(Object toConvert, WorkflowContext workflowContext)
        {
            // A non-Customer argument throws InvalidCastException; a null one reaches the
            // constructor's ArgumentNullException.
            var customer = (Customer)toConvert;
            return new CustomerViewModel(customer);
        }

        /// <summary>
        /// Code client
        /// </summary>
        public String Code { get; set; }
        /// <summary>
        /// Libelle client
        /// </summary>
        public String Libelle { get; set; }
        /// <summary>
        /// Code agence
        /// </summary>
        public String CodeAgence { get; set; }
        /// <summary>
        /// Code famille client
        /// </summary>
        public String CodeFamilleClient { get; set; }
    }
}
