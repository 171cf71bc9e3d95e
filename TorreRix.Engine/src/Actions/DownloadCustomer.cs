using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Download Customer.
    /// </summary>
    [XmlRoot("DownloadCustomer", Namespace = "", IsNullable = false)]
    public sealed class DownloadCustomer : ProcessAction, IAttributeValue, IApiDestinationHolder, IWaitScreenAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadCustomer" /> class.
        /// </summary>
        public DownloadCustomer()
        {
            this.Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// Gets or sets the customer code.
        /// --- The customer code must be one of the followings values:<br />
        /// 1) A single value: "1"<br />
        /// 2) A list of values, separated by commas)<br />
        /// "{1}"<br />
        /// "2"<br />
        /// "{1},2"<br />
        /// 3) Accounting customer code = 345678::k<br />
        /// "{345678::k}"<br />
        /// "{345678::k},3"<br />
        /// "{345678::k},{345678::k},3"<br />
        /// </summary>
        /// <value>The customer code.</value>
        [XmlAttribute]
        public string CustomerCode { get; set; }

        /// <summary>
        /// Gets or sets the customer id.
        /// --- The customer primary key is composed of ClientId::Id<br />
        /// For example: 1::1<br />
        /// </summary>
        /// <value>The unique id.</value>
        [XmlAttribute]
        public string CustomerId { get; set; }
       

        /// <summary>
        /// Permet de désactiver le message d'attente automatique affiché par DoDownload pour les actions à faire avant le Download ou en parallèle au Download.
        /// Valeur par défaut est False.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Charge les contraintes de longeur et format de stockage pour toutes les adresse.
        /// </summary>
        /// <value>
        /// <c>true</c> if [load address constraints]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute, DefaultValue(false)]
        public bool LoadAddressConstraints { get; set; }

        /// <summary>
        /// Obtient ou défini une valeur indiquente si les Notes doivent être téléchargées.
        /// </summary>
        /// <value><c>true</c> if [load notes]; otherwise, <c>false</c>.</value>
        [XmlAttribute, DefaultValue(false)]
        public bool LoadNotes { get; set; }

        /// <summary>
        /// Obtient ou défini une valeur indiquente si les FavoriteAddresses doivent être téléchargées.
        /// </summary>
        /// <value><c>true</c> if [load favorite addresses]; otherwise, <c>false</c>.</value>
        [XmlAttribute, DefaultValue(false)]
        public bool LoadFavoriteAddresses { get; set; }

        /// <summary>
        /// Obtient ou défini une valeur indiquente si les données de Billing doivent être téléchargées.
        /// </summary>
        /// <value><c>true</c> if [load billing info]; otherwise, <c>false</c>.</value>
        [XmlAttribute, DefaultValue(false)]
        public bool LoadBillingInfo { get; set; }

        /// <summary>
        /// Liste des champs à télécharger, sous forme de chaines séparées par des virgules. La liste de valeurs peut être spécifiée soit avec une valeur alphanumérique unique ("field1,field2,...", "*"), soit avec une valeur composée lue dans le data cache (".").
        /// </summary>
        [XmlAttribute]
        public string Fields { get; set; }

        private delegate void CustomerCodeHandler(WorkflowContext context, string customerCode);

        /// <summary>
        /// This maps the same four destinations as s_treatments. A destination missing here is
        /// skipped silently, whereas one missing there throws.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, CustomerCodeHandler> s_treatmentsOfSkipDownloadIfCached = new Dictionary<RequestApiDestinationEnum, CustomerCodeHandler>
            {
                { RequestApiDestinationEnum.DispatchWeb, WebCustomerHandlers.ProcessCustomer },
                { RequestApiDestinationEnum.DispatchUser, UserCustomerHandlers.ProcessCustomer },
                { RequestApiDestinationEnum.DispatchMobile, CustomerPackageHelpers.ProcessCustomer },
                { RequestApiDestinationEnum.DispatchOrderer, OrdererCustomerHandlers.ProcessCustomer }
            };

        internal override IWorkflowResponse DoTreatmentOfSkipDownloadIfCached(WorkflowContext context)
        {
            // This modifies the instance, so a later RunCore on the same action also runs without
            // the automatic wait message.
            this.AutoWaitScreen = false;

            var customerCode = WorkflowEngine.ReplaceTagsInternal(context, this.CustomerCode, this.DataSource);

            // An empty code simply skips the handler on this path. Unlike RunCore, there is no
            // registry fallback here.
            if (!customerCode.IsNullOrWhiteSpace())
            {
                var destination = ApiDestinationResolver.GetApiDestination(this, context);

                if (s_treatmentsOfSkipDownloadIfCached.ContainsKey(destination))
                {
                    s_treatmentsOfSkipDownloadIfCached[destination](context, customerCode);
                }
            }

            return base.DoTreatmentOfSkipDownloadIfCached(context);
        }

        /// <summary>
        /// The handler receives CustomerId untouched, because tags are replaced only in
        /// CustomerCode.
        /// </summary>
        private delegate IWorkflowResponse CustomerHandler(WorkflowContext context, string customerCode, string customerId, DownloadCustomer action, bool autoWaitScreen);

        private static readonly Dictionary<RequestApiDestinationEnum, CustomerHandler> s_treatments = new Dictionary<RequestApiDestinationEnum, CustomerHandler>
            {
                { RequestApiDestinationEnum.DispatchWeb, WebCustomerHandlers.ProcessCustomer },
                { RequestApiDestinationEnum.DispatchUser, UserCustomerHandlers.ProcessCustomer },
                { RequestApiDestinationEnum.DispatchMobile, CustomerPackageHelpers.ProcessCustomer },
                { RequestApiDestinationEnum.DispatchOrderer, OrdererCustomerHandlers.ProcessCustomer }
            };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The attribute value starts as a success so that the check after the fallback treats
            // both sources the same way.
            var customerCode = new WorkflowResponse<string> { Data = WorkflowEngine.ReplaceTagsInternal(context, this.CustomerCode, this.DataSource), Succeeded = FlowBoolean.True };
            if (customerCode.Data.IsNullOrWhiteSpace())
            {
                // The code falls back to the registry only when the attribute yields nothing. The
                // registry's response may itself fail or carry an empty code.
                customerCode = RequestApiRegistry.GetCustomerCode(context);
            }

            if (!customerCode.Succeeded)
            {
                return customerCode;
            }

            // A registry lookup can succeed and still return no code. That case is reported as the
            // customer being temporarily unavailable instead of being sent to a handler.
            if (customerCode.Data.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("CustomerIsTemporaryUnavailable", context) };
            }

            // The engine options can only switch loading on. They set the property to true on this
            // instance and never reset it, so the change lasts for later runs of the same action.
            if (context.Engine.Options.ChargerNotesClient)
            {
                this.LoadNotes = true;
            }

            if (context.Engine.Options.ChargerAdressesFavoritesClient)
            {
                this.LoadFavoriteAddresses = true;
            }

            // The destination is resolved after the code checks. A missing code is therefore
            // reported before an unsupported destination can throw.
            var destination = ApiDestinationResolver.GetApiDestination(this, context);
            CustomerHandler methodToExecute;
            // All four destinations are mapped. Only a value outside them, such as one the
            // resolver might return beyond these, throws here.
            if (!s_treatments.TryGetValue(destination, out methodToExecute))
            {
                throw new NotSupportedException(destination.ToString());
            }

            // The action itself is passed so the handler can read LoadNotes,
            // LoadFavoriteAddresses, LoadBillingInfo, LoadAddressConstraints and Fields as set
            // above.
            return methodToExecute(context, customerCode.Data, this.CustomerId, this, this.AutoWaitScreen);
        }

        /// <summary>
        /// Gets/sets where to get the customer.
        /// </summary>
        [XmlAttribute, DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }
    }
}
