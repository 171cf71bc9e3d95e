/*
 * Store request to check whether a named workflow has a newer revision, sending the current
 * revision id with both licenses and device identifiers.
 */
namespace TorreRix.Engine.API.DispatchStore.Request
{
    class CheckWorkflowUpdateRequest : StoreBaseRequest
    {
        public string WorkflowName { get; set; }
        /// <summary>
        /// Defaults to 0 when unset.
        /// </summary>
        public int WorkflowRevisionId { get; set; }
        public string License { get; set; }
        public string WorkflowLicense { get; set; }
        public string User { get; set; }
        public string Device { get; set; }
        public int PlatformId { get; set; }
        public int ApplicationId { get; set; }
        public string DeviceType { get; set; }
        public string Imei { get; set; }
        public string Imsi { get; set; }
        public string GeoDeviceId { get; set; }
    }
}
