/*
 * Store request to check for an application update, sending the current version code with license,
 * user and device identifiers.
 */
namespace TorreRix.Engine.API.DispatchStore.Request
{ 
    class CheckUpdateRequest : StoreBaseRequest
    {
        public string VersionCode { get; set; }
        public string License { get; set; }
        public string User { get; set; }
        public string Device { get; set; }
        /// <summary>
        /// Left as 0 if never assigned.
        /// </summary>
        public int PlatformId { get; set; }
        public int ApplicationId { get; set; }
        public string DeviceType { get; set; }
        public string Imei { get; set; }
        public string Imsi { get; set; }
        public string GeoDeviceId { get; set; }  
    }
}
