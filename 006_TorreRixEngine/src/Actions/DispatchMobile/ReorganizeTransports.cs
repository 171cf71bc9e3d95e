using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile {
    /// <summary>
    /// Settings for reordering transports; the three handlers cover a successful reorder, an
    /// unchanged order and a failure.
    /// </summary>
    [XmlRoot("ReorganizeTransports", Namespace = "", IsNullable = false)]
    public sealed class ReorganizeTransports : ProcessAction {
        /// <summary>
        /// Starting from the current position and skipping addresses without coordinates are on by
        /// default, matching the DefaultValue attributes so the serializer omits them when
        /// unchanged.
        /// </summary>
        public ReorganizeTransports() {
            UseCurrentPositionAsStartingPoint = true;
            IgnoreNonGeolocatedAddresses = true;
        }
        
        [XmlAttribute]
        public string OnReorganizationSucceeded {
            get;
            set;
        }

        [XmlAttribute]
        public string OnNothingChanged {
            get;
            set;
        }

        [XmlAttribute]
        public string OnReorganizationFailed {
            get;
            set;
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool UseCurrentPositionAsStartingPoint {
            get;
            set;
        }
                
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool IgnoreNonGeolocatedAddresses {
            get;
            set;
        }
        
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen {
            get;
            set;
        }
    }
}
