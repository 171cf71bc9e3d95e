/*
 * Sets transport sizes through a handler chosen by the resolved API destination: DispatchWeb goes
 * to UnitQuantityClosures and DispatchMobile to SizeCapture. RunCore passes the action itself, so
 * handlers read the size settings, the TransportIds string and the ApplyOnMissionBeingCreated flag
 * from its properties.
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
    [XmlRoot("SetTransportsSize", Namespace = "", IsNullable = false)]
    public sealed class SetTransportsSize : ProcessAction, ISizeSettings, ITransportSelector, IApiDestinationHolder, ITransportMissionSettings
    {
        /// <summary>
        /// Handlers receive the whole action, so every setting below reaches them without changing
        /// this signature.
        /// </summary>
        private delegate IWorkflowResponse TransportsSizeHandler(WorkflowContext context, SetTransportsSize action);

        /// <summary>
        /// Only DispatchWeb and DispatchMobile have a handler; any other resolved destination makes
        /// RunCore throw NotSupportedException.
        /// </summary>
        private static readonly Dictionary<RequestApiDestinationEnum, TransportsSizeHandler> _fonctionsByApi = new Dictionary<RequestApiDestinationEnum, TransportsSizeHandler>
        {
            {
                RequestApiDestinationEnum.DispatchWeb,
                UnitQuantityClosures.SetTransportsSize
            },
            {
                RequestApiDestinationEnum.DispatchMobile,
                SizeCapture.SetTransportsSize
            }
        };

        [XmlAttribute]
        public string SizeUnitCode { get; set; }

        [XmlAttribute]
        public string SizeUnitQuantity { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsTotalSize { get; set; }

        [XmlAttribute]
        public string TransportIds { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ApplyOnMissionBeingCreated { get; set; }

        /// <summary>
        /// Cible cette SAE.
        /// </summary>
        [DefaultValue(RequestApiDestinationEnum.NotSet)]
        [XmlAttribute]
        public RequestApiDestinationEnum Api { get; set; }

        public SetTransportsSize()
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

            // The handler's response is returned unchanged.
            return _fonctionsByApi[requestApiDestinationEnum](workflowContext, this);
        }
    }
}
