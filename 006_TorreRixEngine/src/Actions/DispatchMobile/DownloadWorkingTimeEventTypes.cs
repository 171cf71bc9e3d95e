using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Settings-only action whose one option is the wait screen; false is the default and is left
    /// out of the XML.
    /// </summary>
    [XmlRoot("DownloadWorkingTimeEventTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadWorkingTimeEventTypes : ProcessAction
    {
        private bool autoWaitScreen;

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result = autoWaitScreen;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                autoWaitScreen = value;
            }
        }
    }
}
