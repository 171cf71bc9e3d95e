/*
 * Store request for relay keys, identifying the caller by license, user, device, platform and the
 * Imsi and Imei values.
 */
namespace TorreRix.Engine.API.DispatchStore.Request
{
    class GetDMobileAzureRelayKeysRequest : StoreBaseRequest
    {
        public string License { get; set; }
        public string User { get; set; }
        public string Device { get; set; }
        public int PlatformId { get; set; }
        public string Imsi { get; set; }
        public string Imei { get; set; }
    }
}
