using Newtonsoft.Json;

namespace TorreRix.Engine.API.DispatchMobile
{
    public partial class WayPoint
    {
        /// <summary>
        /// The server removed the tracked point from the driver's list.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// The id of the point's address, null when it has none.
        /// </summary>
        [JsonIgnore]
        public int? AddressId => WayPointAddress == null || WayPointAddress.AddressId == 0 ? (int?)null : WayPointAddress.AddressId;

        /// <summary>
        /// The id of the known address the point stands at (its address), null when it has none.
        /// </summary>
        [JsonIgnore]
        public int? ClosestAddressId => AddressId;

        [JsonIgnore]
        public string ExternalAddressId => WayPointAddress?.AddressExternalCode;

        [JsonIgnore]
        public double Latitude => WayPointAddress == null ? 0 : WayPointAddress.Latitude;

        [JsonIgnore]
        public double Longitude => WayPointAddress == null ? 0 : WayPointAddress.Longitude;

        /// <summary>
        /// The transport (mission) of the point, null when it has none.
        /// </summary>
        [JsonIgnore]
        public int? IdOm => Identity == null || Identity.MissionId == 0 ? (int?)null : Identity.MissionId;

        /// <summary>
        /// The regular order of the point, null when it has none.
        /// </summary>
        [JsonIgnore]
        public int? IdOr => Identity == null || Identity.RegularOrderId == 0 ? (int?)null : Identity.RegularOrderId;

        /// <summary>
        /// The round (mutualized regular order) code of the point.
        /// </summary>
        [JsonIgnore]
        public string MutualizedScheduledTransportCode => Identity?.MutualizedRegularOrderCode;
    }
}
