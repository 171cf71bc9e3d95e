/*
 * Copies a GPS position's latitude, longitude and speed into a serializable view model. It also
 * offers a combined location string, which is kept out of JSON and XML output.
 */
namespace TorreRix.Engine.ViewModels.DispatchGeoloc
{
    using TorreRix.Engine.Controllers;
    using TorreRix.Engine.Core;
    using Newtonsoft.Json;
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    public sealed class PositionViewModel
        : ViewModelBase
    {
        [XmlIgnore]
        [JsonIgnore]
        internal string Location
        {
            get
            {
                // The invariant culture is passed so that culture-aware formatting of the
                // coordinates does not follow the thread culture. The two values are joined by a
                // single comma with no space.
                return string.Format(
                    (IFormatProvider)CultureInfo.InvariantCulture,
                    "{0},{1}",
                    (object)this.Latitude,
                    (object)this.Longitude);
            }
        }

        public FlowNumeric Latitude { get; set; }

        public FlowNumeric Longitude { get; set; }

        public int? SpeedInKmByHour { get; set; }

        public PositionViewModel(GlobalPositioningSystemController.Position position)
        {
            this.Latitude = position.Latitude;
            this.Longitude = position.Longitude;
            // The source speed is a plain int, so the nullable speed is always set here, even when
            // it is zero.
            int speedInKmByHour = position.SpeedInKmByHour;
            this.SpeedInKmByHour = new int?(speedInKmByHour);
        }
    }
}
