using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// This class only holds settings read from the workflow XML. It has no run logic of its own.
    /// </summary>
    [XmlRoot("DownloadMissionDriverPhoto", Namespace = "", IsNullable = false)]
    public sealed class DownloadMissionDriverPhoto : ProcessAction, ITransportMissionSettings, IWaitScreenAction
    {
        #region DownloadDataAction Members
        [XmlAttribute, DefaultValue(false)]
        public bool ApplyOnMissionBeingCreated { get; set; }

        /// <summary>
        /// The IDs of the transports to use, held as one raw string.
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }
        #endregion

        [XmlAttribute, DefaultValue(false)]
        public bool Bloquant { get; set; }
    }
}
