/*
 * Position sample: coordinates, a UTC timestamp and optional speed, altitude, odometer, precision,
 * heading and privacy values.
 */
using TorreRix.Engine.ExtensionMethods;
using System;

namespace TorreRix.Engine.API.DispatchOpenGeolocation
{
    internal class GeoPositionV1
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime UtcDateTime { get; set; }
        /// <summary>
        /// UtcDate has no setter and is recomputed from UtcDateTime through ToInvariantString on
        /// every read, so it cannot drift from or be set apart from UtcDateTime.
        /// </summary>
        public string UtcDate => UtcDateTime.ToInvariantString();
        public int? Speed { get; set; }
        public int? Altitude { get; set; }
        public int? Odometer { get; set; }
        public int? Precision { get; set; }
        public short? Heading { get; set; }
        public bool? IsPrivate { get; set; }
        public bool IsPositionMustNotBeHistorized { get; set; }

    }
}
