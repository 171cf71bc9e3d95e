/*
 * Asks the store for remote configuration using only license and device.
 */
namespace TorreRix.Engine.API.DispatchStore.Request
{  
    class GetRemoteConfigurationRequest : StoreBaseRequest
    {
        public string License { get; set; }
        public string Device { get; set; }
    }
}
