using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Download Customer Favorite Addresses.
    /// </summary>
    [XmlRoot("DownloadCustomerFavoriteAddresses", Namespace = "", IsNullable = false)]
    public sealed class DownloadCustomerFavoriteAddresses : ProcessAction, IAttributeBag, IDownloadDataAction, IAttributeValue, IWaitScreenAction, IApiDestinationHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadCustomerFavoriteAddresses" /> class.
        /// </summary>
        public DownloadCustomerFavoriteAddresses()
        {
            // Api stays NotSet unless the XML sets it. RunCore then relies on
            // ApiDestinationResolver to supply a non-null destination.
            this.Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// Permet de désactiver le message d'attente automatique affiché par DoDownload pour les actions à faire avant le Download ou en parallèle au Download.
        /// Valeur par défaut est False.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        ///  Désigne s'il faut utiliser le cache des addresses.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool PutInCache { get; set; }

        /// <summary>
        /// Change le CustomerCode dans le cas ou l'on ne désire pas utiliser la valeur du DataSource.
        /// </summary>
        [XmlAttribute]
        public string CustomerCode { get; set; }

        /// <summary>
        /// Nom de l'address à filtrer.
        /// </summary>
        [XmlAttribute]
        public string AddressNameFilter { get; set; }

        /// <summary>
        /// Permet d'ajouté un suffix de filtre.
        /// </summary>
        [XmlAttribute]
        public string FilterSuffix { get; set; }

        /// <summary>
        /// Page affiché par la recherche du browse.
        /// </summary>
        [XmlAttribute]
        public string PageIndex { get; set; }

        /// <summary>
        /// Resultat par pages affiché par la recherche du browse.
        /// </summary>
        [XmlAttribute]
        public string MaxResultsPerPage { get; set; }

        /// <summary>
        /// Contains the fields on which apply a sort.
        /// </summary>
        [XmlAttribute]
        public string Sort { get; set; }

        /// <summary>
        /// Contains the fields on which apply a descending sort.
        /// </summary>
        [XmlAttribute]
        public string FieldsWithDescendingSort { get; set; }

        /// <summary>
        /// Donnée directement mise en cache.
        /// </summary>
        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        /// <summary>
        /// Permet d'exécuter une action en cas d'absence de donnée.
        /// </summary>
        [XmlAttribute]
        public string OnNoResult { get; set; }

        /// <summary>
        /// Désigne s'il faut ajouter les résultats à l'itérateur.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        /// <summary>
        /// Liste des champs à télécharger, sous forme de chaines séparées par des virgules. La liste de valeurs peut être spécifiée soit avec une valeur alphanumérique unique ("field1,field2,...", "*"), soit avec une valeur composée lue dans le data cache (".").
        /// </summary>
        [XmlAttribute]
        public string Fields { get; set; }

        private delegate IWorkflowResponse FavoriteAddressesHandler(WorkflowContext context, string customerCode, string addressNameFilter, DownloadCustomerFavoriteAddresses action);

        /// <summary>
        /// Only DispatchUser and DispatchWeb are supported. DispatchMobile, DispatchOrderer and any
        /// other destination throw NotSupportedException in RunCore.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, FavoriteAddressesHandler> s_treatments = new Dictionary<RequestApiDestinationEnum, FavoriteAddressesHandler>
            {
                { RequestApiDestinationEnum.DispatchUser, CustomerFavoriteHandlers.CustomerFavoriteAddresses },
                { RequestApiDestinationEnum.DispatchWeb, TextCapture.CustomerFavoriteAddresses }
            };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The destination is checked before any tag replacement, so an unsupported destination
            // fails without resolving tags.
            var destination = ApiDestinationResolver.GetApiDestination(this, context);

            FavoriteAddressesHandler methodToExecute;
            if (!s_treatments.TryGetValue(destination, out methodToExecute))
            {
                throw new NotSupportedException(destination.ToString());
            }

            // Neither value is checked for empty here. An empty customer code or filter goes to
            // the handler as is.
            var customerCode = WorkflowEngine.ReplaceTagsInternal(context, this.CustomerCode, this.DataSource);
            var addressNameFilter = WorkflowEngine.ReplaceTagsInternal(context, this.AddressNameFilter, this.DataSource);
            // The action is passed whole so the handler can read the paging, sort, cache, iterator
            // and callback attributes. Those stay raw strings and are not tag-resolved in this
            // method.
            return methodToExecute(context, customerCode, addressNameFilter, this);
        }
        
        /// <summary>
        /// Gets/sets where to get the data.
        /// </summary>
        [XmlAttribute, DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }
    }
}
