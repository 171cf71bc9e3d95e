using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary>
    /// Holds the last computed distances, durations and arrival times for a mission; only the raw
    /// values are serialized, the display labels are derived on each read.
    /// </summary>
    public sealed class MissionGeolocationCache
    {
        /// <summary>
        /// Next time to compute data.
        /// </summary>
        public DateTime? NextComputationDateUtc { get; set; }

        #region Pickup
        /// <summary>
        /// Cached duration to pickup point (in seconds).
        /// </summary>
        public int? DurationToPickupPointInSeconds { get; set; }

        /// <summary>
        /// Cached distance to pickup point in meters.
        /// </summary>
        public int? DistanceToPickupPointInMeters { get; set; }

        /// <summary>
        /// Estimated arrival date UTC to pickup point.
        /// </summary>
        public DateTime? EstimatedArrivalToPickupPointUtc { get; set; }

        /// <summary>
        /// Date of the cached data UTC.
        /// </summary>
        public DateTime? DistanceAndDurationToPickupPointComputationDateUtc { get; set; }
        #endregion

        #region Distance to pickup point
        /// <summary>
        /// Distance to pickup point in kilometers.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string DistanceToPickupPointDisplay
        {
            get
            {
                // No cached distance gives no label instead of "0km".
                if (DistanceToPickupPointInMeters == null) return null;
                // Meters shown in kilometers with one decimal, using decimal rounding to even:
                // 1234 gives "1.2km", 1250 gives "1.2km", 1350 gives "1.4km".
                return String.Format(CultureInfo.InvariantCulture, "{0}km", Math.Round((decimal)DistanceToPickupPointInMeters.Value / 1000M, 1));
            }
        }
        #endregion

        #region Duration to pickup point
        /// <summary>
        /// Duration to pickup point in minutes/hours.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string DurationToPickupPointDisplay
        {
            get
            {
                // No cached duration gives no label instead of "0min".
                if (DurationToPickupPointInSeconds == null) return null;
                // Integer division drops leftover seconds, so 119 seconds counts as 1 minute and
                // anything under 60 seconds shows "0min".
                int min = DurationToPickupPointInSeconds.Value / 60;
                // Below one hour only minutes are shown; from 60 minutes on the value splits into
                // hours and minutes, e.g. 3725 seconds is 62 minutes and gives "1h2min" with no
                // zero padding.
                if (min < 60)
                    return String.Format(CultureInfo.InvariantCulture, "{0}min", min);
                else
                    return String.Format(CultureInfo.InvariantCulture, "{0}h{1}min", min / 60, min % 60);
            }
        }
        #endregion

        #region Delivery
        /// <summary>
        /// Cached duration to delivery point (in seconds).
        /// </summary>
        public int? DurationToDeliveryPointInSeconds { get; set; }

        /// <summary>
        /// Cached distance to delivery point in meters.
        /// </summary>
        public int? DistanceToDeliveryPointInMeters { get; set; }

        /// <summary>
        /// Estimated arrival date UTC to delivery point.
        /// </summary>
        public DateTime? EstimatedArrivalToDeliveryPointUtc { get; set; }

        /// <summary>
        /// Date of the cached data UTC.
        /// </summary>
        public DateTime? DistanceAndDurationToDeliveryPointComputationDateUtc { get; set; }
        #endregion

        #region Distance to delivery point
        /// <summary>
        /// Distance to delivery point in kilometers.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string DistanceToDeliveryPointDisplay
        {
            get
            {
                if (DistanceToDeliveryPointInMeters == null) return null;
                // Same conversion as the pickup label: 15049 meters gives "15.0km".
                return String.Format(CultureInfo.InvariantCulture, "{0}km", Math.Round((decimal)DistanceToDeliveryPointInMeters.Value / 1000M, 1));
            }
        }
        #endregion
        #region Duration to delivery point
        /// <summary>
        /// Duration to delivery point in minutes/hours.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string DurationToDeliveryPointDisplay
        {
            get
            {
                if (DurationToDeliveryPointInSeconds == null) return null;
                // Same minute split as the pickup label: 7260 seconds is 121 minutes and gives
                // "2h1min".
                int min = DurationToDeliveryPointInSeconds.Value / 60;
                if (min < 60)
                    return String.Format(CultureInfo.InvariantCulture, "{0}min", min);
                else
                    return String.Format(CultureInfo.InvariantCulture, "{0}h{1}min", min / 60, min % 60);
            }
        }
        #endregion

        #region Mission Pickup To Delivery Point
        /// <summary>
        /// Cached duration to delivery point from Pickup (in seconds).
        /// </summary>
        public int? DurationFromPickupToDeliveryPointInSeconds { get; set; }

        /// <summary>
        /// Cached distance to delivery point from Pickup in meters.
        /// </summary>
        public int? DistanceFromPickupToDeliveryPointInMeters { get; set; }

        /// <summary>
        /// Date of the cached data UTC.
        /// </summary>
        public DateTime? DistanceAndDurationFromPickupToDeliveryPointComputationDateUtc { get; set; }
        #endregion

        #region Distance from pickup point
        /// <summary>
        /// Distance from pickup to delivery point in kilometers.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string DistanceFromPickupToDeliveryPointDisplay
        {
            get
            {
                if (DistanceFromPickupToDeliveryPointInMeters == null) return null;
                // Same conversion as the other distance labels: 980 meters gives "1.0km".
                return String.Format(CultureInfo.InvariantCulture, "{0}km", Math.Round((decimal)DistanceFromPickupToDeliveryPointInMeters.Value / 1000M, 1));
            }
        }
        #endregion
        #region Duration from pickup to delivery point
        /// <summary>
        /// Duration from pickup to delivery point in minutes/hours.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string DurationFromPickupToDeliveryPointDisplay
        {
            get
            {
                if (DurationFromPickupToDeliveryPointInSeconds == null) return null;
                // Same minute split as the other duration labels: 3599 seconds is 59 minutes and
                // gives "59min".
                int min = DurationFromPickupToDeliveryPointInSeconds.Value / 60;
                if (min < 60)
                    return String.Format(CultureInfo.InvariantCulture, "{0}min", min);
                else
                    return String.Format(CultureInfo.InvariantCulture, "{0}h{1}min", min / 60, min % 60);
            }
        }
        #endregion
    }
}
