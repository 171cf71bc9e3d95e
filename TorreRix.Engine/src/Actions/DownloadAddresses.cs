/*
 * Defines an address download step whose settings come from XML attributes, and runs it by
 * resolving a request destination and calling the matching handler with the context and this
 * object. The resolved destination is looked up in a static table with three entries: Web, Orderer
 * and User. Any other value, including NotSet, ends in NotSupportedException. The handlers receive
 * the action itself, so the paging, sort, filter and event attributes are theirs to read.
 */
namespace TorreRix.Engine.Actions
{
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces.Actions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot("DownloadAddresses", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(InclusionEnum))]
    public sealed class DownloadAddresses :
        ProcessAction, IAttributeBag, IDownloadDataAction,
        IAttributeValue, IApiDestinationHolder, IWaitScreenAction
    {
        /// <summary>
        /// Api starts as NotSet, equal to its DefaultValue, so XmlSerializer writes no Api
        /// attribute until another destination is set.
        /// </summary>
        public DownloadAddresses()
        {
            Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// Built once and shared by all instances; only read after that.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, AddressHandler> Executes = new Dictionary<RequestApiDestinationEnum, AddressHandler>
        {
            {
                RequestApiDestinationEnum.DispatchWeb,
                new AddressHandler(WebAddressHandlers.Download)
            },
            {
                RequestApiDestinationEnum.DispatchOrderer,
                new AddressHandler(OrdererAddressHandlers.Download)
            },
            {
                RequestApiDestinationEnum.DispatchUser,
                new AddressHandler(UserAddressHandlers.Download)
            },
        };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var api = ApiDestinationResolver.GetApiDestination(this, context);
            // Checking first gives NotSupportedException carrying the destination name, e.g.
            // "NotSet", instead of the indexer's KeyNotFoundException.
            if (!Executes.ContainsKey(api))
            {
                throw new NotSupportedException(api.ToString());
            }
            return Executes[api](context, this);
        }

        [XmlAttribute]
        public string PageIndex { get; set; }

        [XmlAttribute]
        public string MaxResultsPerPage { get; set; }

        [XmlAttribute]
        public string Sort { get; set; }

        [XmlAttribute]
        public string FieldsWithDescendingSort { get; set; }

        [XmlAttribute]
        public string Fields { get; set; }

        [XmlAttribute]
        public string CustomerCode { get; set; }

        [XmlAttribute]
        public string AddressLine1Filter { get; set; }

        [XmlAttribute]
        public string ExternalAddressCodeFilter { get; set; }

        [XmlAttribute]
        public string AddressNameFilter { get; set; }

        [XmlAttribute]
        public string StreetFilter { get; set; }

        [XmlAttribute]
        public string FilterSuffix { get; set; }

        /// <summary>
        /// Because of DefaultValue(false), XmlSerializer omits this attribute while it is false.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool AppendResultsOnIterator { get; set; }

        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        [XmlAttribute]
        public string OnNoResult { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AutoWaitScreen { get; set; }

        [XmlAttribute]
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        public RequestApiDestinationEnum Api { get; set; }

        /// <summary>
        /// A handler receives the running context and this action, from which it reads the
        /// attributes above.
        /// </summary>
        private delegate IWorkflowResponse AddressHandler(WorkflowContext context, DownloadAddresses action);
    }
}
