/*
 * Defines a country download step configured through XML attributes, and runs it by resolving a
 * request destination and calling the mapped handler. Unlike the address and city steps, the table
 * holds only Orderer and User. A resolved Web destination therefore throws NotSupportedException,
 * as NotSet does. The handler receives this action and reads the code and label filters, paging
 * and sort settings from it.
 */
namespace TorreRix.Engine.Actions
{
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces.Actions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlInclude(typeof(InclusionEnum))]
    [XmlRoot("DownloadCountries", Namespace = "", IsNullable = false)]
    public sealed class DownloadCountries :
        ProcessAction, IAttributeBag, IDownloadDataAction,
        IAttributeValue, IApiDestinationHolder, IWaitScreenAction
    {
        /// <summary>
        /// Starts at NotSet, matching the DefaultValue, so XmlSerializer omits Api until it is
        /// changed.
        /// </summary>
        public DownloadCountries()
        {
            Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// Static and read-only after construction; two entries, so only Orderer and User succeed.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, CountryHandler> Executes = new Dictionary<RequestApiDestinationEnum, CountryHandler>
        {
            {
                RequestApiDestinationEnum.DispatchOrderer,
                new CountryHandler(OrdererCountryHandlers.Download)
            },
            {
                RequestApiDestinationEnum.DispatchUser,
                new CountryHandler(UserCountryHandlers.Download)
            },
        };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var api = ApiDestinationResolver.GetApiDestination(this, context);
            // For example, Web fails here with NotSupportedException("DispatchWeb").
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
        public string CodeFilter { get; set; }

        [XmlAttribute]
        public string LabelFilter { get; set; }

        [XmlAttribute]
        public string FilterSuffix { get; set; }

        /// <summary>
        /// Omitted from the XML while false, because of DefaultValue(false).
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
        /// A handler receives the context and this DownloadCountries instance.
        /// </summary>
        private delegate IWorkflowResponse CountryHandler(WorkflowContext context, DownloadCountries action);
    }
}
