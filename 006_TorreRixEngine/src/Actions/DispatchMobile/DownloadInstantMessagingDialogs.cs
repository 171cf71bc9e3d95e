using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download Instant Messaging dialogs from Dispatch Mobile
    /// </summary>
    [XmlRoot("DownloadInstantMessagingDialogs", Namespace = "", IsNullable = false)]
    public sealed class DownloadInstantMessagingDialogs :
        ProcessAction
    {
        /// <summary>
        /// Default false; set true to show the busy screen while the dialogs download.
        /// </summary>
        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result;
                result = this._autoWaitScreen;
                return result;
            }
            set
            {
                this._autoWaitScreen = value;
            }
        }
    }
}
