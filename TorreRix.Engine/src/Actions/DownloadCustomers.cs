/*
 * Declares an XML-serialized workflow action that fetches customers through one of three dispatch
 * APIs. Its attribute properties hold paging, sorting, field and filter settings, plus the names
 * of follow-up steps. None of these settings are read here; each one reaches the handler through
 * the action instance. At run time the action resolves a destination from itself and the context,
 * then passes itself and the context to the handler registered for that destination.
 */
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace TorreRix.Engine.Actions
{
    [XmlRoot("DownloadCustomers", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(InclusionEnum))]
    public sealed class DownloadCustomers : ProcessAction, IAttributeBag, TorreRix.Engine.Interfaces.Actions.IDownloadDataAction, IAttributeValue, IApiDestinationHolder, IWaitScreenAction
    {
        /// <summary>
        /// Gives the enum properties the same values as their DefaultValue attributes. An element
        /// that omits them therefore deserializes to InclusionEnum.Tous, InclusionEnum.Tous and
        /// RequestApiDestinationEnum.NotSet.
        /// </summary>
        public DownloadCustomers()
        {
            this.LinkedToPlanning = InclusionEnum.Tous;
            this.Active = InclusionEnum.Tous;
            this.Api = RequestApiDestinationEnum.NotSet;
        }
        /// <summary>
        /// Every entry of Apis must match this signature. The handler receives the whole action and
        /// reads its settings from it.
        /// </summary>
        private delegate IWorkflowResponse CustomerRequestHandler(WorkflowContext context, DownloadCustomers action);
        /// <summary>
        /// Fixed routing table keyed by destination. Only DispatchOrderer, DispatchUser and
        /// DispatchWeb have handlers, so any other resolved value fails in RunCore.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, CustomerRequestHandler> Apis = new Dictionary<RequestApiDestinationEnum, CustomerRequestHandler>()
        {
            {
                RequestApiDestinationEnum.DispatchOrderer,
                OrdererDownloadHandlers.DownloadCustomers
            },
            {
                RequestApiDestinationEnum.DispatchUser,
                UserDownloadHandlers.DownloadCustomers
            },
            {
                RequestApiDestinationEnum.DispatchWeb,
                WebDownloadHandlers.DownloadCustomers
            }
        };

        [XmlAttributeAttribute]
        public String PageIndex { get; set; }
        [XmlAttributeAttribute]
        public string MaxResultsPerPage { get; set; }
        [XmlAttributeAttribute]
        public string Sort { get; set; }
        [XmlAttributeAttribute]
        public string FieldsWithDescendingSort { get; set; }
        [XmlAttributeAttribute]
        public string Fields { get; set; }
        [XmlAttributeAttribute]
        public string CustomerCodeFilter { get; set; }
        [XmlAttributeAttribute]
        public string CustomerLabelFilter { get; set; }
        [XmlAttributeAttribute]
        public string FilterSuffix { get; set; }
        [XmlAttributeAttribute]
        public string CustomerIds { get; set; }
        /// <summary>
        /// Because of DefaultValue, XmlSerializer writes this attribute only when it is true.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttributeAttribute]
        public bool DisableCustomerIdsContextFilter { get; set; }
        [XmlAttributeAttribute]
        [DefaultValue(InclusionEnum.Tous)]
        public InclusionEnum LinkedToPlanning { get; set; }
        [XmlAttributeAttribute]
        [DefaultValue(InclusionEnum.Tous)]
        public InclusionEnum Active { get; set; }
        [XmlAttributeAttribute]
        [DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }
        [XmlAttributeAttribute]
        public String OnDownloadSucceeded { get; set; }
        [XmlAttributeAttribute]
        public string OnNoResult { get; set; }
        [XmlAttributeAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttributeAttribute]
        public RequestApiDestinationEnum Api { get; set; }
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var api = ApiDestinationResolver.GetApiDestination(this, context);
            // An unmapped destination, including NotSet if the resolver returns it, throws
            // NotSupportedException with the enum name as message instead of producing a failed
            // response.
            if (!Actions.DownloadCustomers.Apis.ContainsKey(api))
            {
                throw new NotSupportedException(api.ToString());
            }
            // The handler's response is returned unchanged.
            return Actions.DownloadCustomers.Apis[api](context, this);
        }
    }
}
