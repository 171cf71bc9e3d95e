using TorreRix.Engine.API.DispatchOrderer.Customers;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Classe CustomerViewModel.
    /// </summary>
    public sealed class CustomerViewModel : ViewModelBase,
        IViewModelConverter<CustomerViewModel>
    {
        public CustomerViewModel()
        {
        }

        /// <summary>
        /// Only this view model passes the workflow context to the base constructor; the others
        /// shown here use the parameterless one. The customer argument must not be null.
        /// </summary>
        public CustomerViewModel(
            CustomerV1Dto customer,
            WorkflowContext workflowContext) : base(workflowContext)
        {
            Id = customer.Id;
            Code = customer.Code;
            // The DTO's English names are mapped to French-named properties: Label to Libelle,
            // AgencyCode to CodeAgence, CustomerFamilyCode to CodeFamilleClient and IsEnabled to
            // Actif. Screens bind to the French names.
            Libelle = customer.Label;
            CodeAgence = customer.AgencyCode;
            CodeFamilleClient = customer.CustomerFamilyCode;
            // Actif takes its value from IsEnabled on the DTO.
            Actif = customer.IsEnabled;
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du client.
        /// </summary>
        /// <value>
        /// L'identifiant du client.
        /// </value>
        public string Id
        {
            // The identifier is a string here, while addresses and cities use int identifiers.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'activité du client.
        /// </summary>
        /// <value>
        /// <c>true</c> si le client est actif; sinon, <c>false</c>.
        /// </value>
        public bool Actif
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code du client.
        /// </summary>
        /// <value>
        /// Le code du client.
        /// </value>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la libellé du client.
        /// </summary>
        /// <value>
        /// La libellé du client.
        /// </value>
        public string Libelle
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code agence du client.
        /// </summary>
        /// <value>
        /// Le code agence du client.
        /// </value>
        public string CodeAgence
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code famille du client.
        /// </summary>
        /// <value>
        /// Le code de la famille du client.
        /// </value>
        public string CodeFamilleClient
        {
            get;
            set;
        }

        /// <summary>
        /// Convertit le modèle du client en modèle de vue.
        /// </summary>
        /// <param name="toConvert">
        /// Le modèle du client à convertir.
        /// </param>
        /// <param name="workflowContext">
        /// Contexte de workflow courant
        /// </param>
        /// <returns>
        /// Le modèle de vue du client converti.
        /// </returns>
        public CustomerViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext) =>
            new CustomerViewModel((CustomerV1Dto)toConvert, workflowContext);
    }
}
