using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Settings-only action for downloading vehicles; property names are the XML attribute names.
    /// </summary>
    [XmlRoot("DownloadVehicles", Namespace = "", IsNullable = false)]
    public sealed class DownloadVehicles : ProcessAction
    {
        /// <summary>
        /// Raw attribute text, stored unparsed, so it can hold several codes in whatever form the
        /// consumer expects.
        /// </summary>
        private string vehicleCodes;

        private bool autoWaitScreen;

        [XmlAttribute]
        public string VehicleCodes
        {
            get
            {
                string result = vehicleCodes;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                vehicleCodes = value;
            }
        }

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
