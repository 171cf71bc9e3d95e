/*
 * Defines a city download step configured through XML attributes, and runs it by resolving a
 * request destination and invoking the handler mapped to it. The static table maps Orderer, User
 * and Web to their own download methods. A destination outside those three, NotSet included,
 * throws NotSupportedException. Each handler receives the context and this action, so AgencyCode,
 * CountryCode, the label and zip filters and the paging fields travel to it through the object.
 */
namespace TorreRix.Engine.Actions
{
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces.Actions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlRoot("DownloadCities", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(InclusionEnum))]
    public sealed class DownloadCities :
        ProcessAction, IAttributeBag, IDownloadDataAction,
        IAttributeValue, IApiDestinationHolder, IWaitScreenAction
    {
        /// <summary>
        /// Matches the DefaultValue on Api, so a serialized action with no explicit destination
        /// carries no Api attribute.
        /// </summary>
        public DownloadCities()
        {
            Api = RequestApiDestinationEnum.NotSet;
        }

        /// <summary>
        /// Shared across instances and keyed by destination; the key set decides which destinations
        /// RunCore accepts.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, CityHandler> Executes = new Dictionary<RequestApiDestinationEnum, CityHandler>
        {
            {
                RequestApiDestinationEnum.DispatchOrderer,
                new CityHandler(OrdererCityHandlers.Download)
            },
            {
                RequestApiDestinationEnum.DispatchUser,
                new CityHandler(UserCityHandlers.Download)
            },
            {
                RequestApiDestinationEnum.DispatchWeb,
                new CityHandler(WebCityHandlers.Download)
            },
        };

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var api = ApiDestinationResolver.GetApiDestination(this, context);
            // A missing key becomes NotSupportedException whose message is the enum name, such as
            // "NotSet".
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
        public string AgencyCode { get; set; }

        [XmlAttribute]
        public string CountryCode { get; set; }

        [XmlAttribute]
        public string LabelFilter { get; set; }

        [XmlAttribute]
        public string ZipCodeFilter { get; set; }

        [XmlAttribute]
        public string FilterSuffix { get; set; }

        /// <summary>
        /// Left out of the XML while false, since it equals its DefaultValue.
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
        /// Each handler is handed the running context and the DownloadCities instance that holds
        /// its settings.
        /// </summary>
        private delegate IWorkflowResponse CityHandler(WorkflowContext context, DownloadCities action);
    }
}
