/*
 * Sets package sizes by dispatching to the Web or Mobile package handler chosen from the resolved
 * API destination. The action passes itself to the handler, which reads the size unit code,
 * quantity and total flag from its properties.
 */
using TorreRix.Engine.Actions.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
    [XmlRoot("SetPackagesSize", Namespace = "", IsNullable = false)]
    public sealed class SetPackagesSize : ProcessAction, ISizeSettings, IApiDestinationHolder
    {
        /// <summary>
        /// Handlers receive the whole action rather than separate values, so adding a setting only
        /// needs a new property here.
        /// </summary>
        private delegate IWorkflowResponse PackagesSizeHandler(WorkflowContext context, SetPackagesSize action);

        /// <summary>
        /// Destinations absent from this table make RunCore throw NotSupportedException.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, PackagesSizeHandler> _fonctionsByApi = new Dictionary<RequestApiDestinationEnum, PackagesSizeHandler>
        {
            {
                RequestApiDestinationEnum.DispatchWeb,
                WebPackageActions.SetPackagesSize
            },
            {
                RequestApiDestinationEnum.DispatchMobile,
                MobilePackageActions.SetPackagesSize
            }
        };

        [XmlAttribute]
        public string SizeUnitCode { get; set; }

        [XmlAttribute]
        public string SizeUnitQuantity { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsTotalSize { get; set; }

        /// <summary>
        /// Cible cette SAE.
        /// </summary>
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttribute]
        public RequestApiDestinationEnum Api { get; set; }

        public SetPackagesSize()
        {
            // The constructor sets the same NotSet value that DefaultValue declares, since that
            // attribute does not assign it.
            Api = RequestApiDestinationEnum.NotSet;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            var requestApiDestinationEnum = ApiDestinationResolver.GetApiDestination(this, workflowContext);
            if (!_fonctionsByApi.ContainsKey(requestApiDestinationEnum))
            {
                throw new NotSupportedException(requestApiDestinationEnum.ToString());
            }

            // The handler's response is returned as is.
            return _fonctionsByApi[requestApiDestinationEnum](workflowContext, this);
        }
    }
}
