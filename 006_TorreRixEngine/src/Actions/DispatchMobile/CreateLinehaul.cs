using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.Core.Extensions;
using BaseElementsLibrary;
using TorreRix.Engine.API.DispatchMobile.Exceptions;
using TorreRix.Engine.API.DispatchMobile.Progress;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Workflow action that groups transports into a linehaul; the Set flags choose which results
    /// are copied into the workflow context.
    /// </summary>
    [XmlRoot(ElementName = "CreateLinehaul", Namespace = "", IsNullable = false)]
    public sealed class CreateLinehaul : ProcessAction, ITransportsAddressAction
    {
        #region Properties

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetLinehaulLabelInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetLinehaulTransportIdInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetLinehaulIdInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Raw attribute text that may carry workflow tags.
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }

        [XmlAttribute]
        public string Label { get; set; }

        #endregion Properties
    }
}
