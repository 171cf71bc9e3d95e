/*
 * Reply holding a primary and a secondary relay key as strings.
 */
namespace TorreRix.Engine.API.DispatchStore.Response
{
    class GetDMobileAzureRelayKeysResponse : StoreBaseResponse
    {
        public string DMobileAzureRelayPrimaryKey { get; set; }
        public string DMobileAzureRelaySecondaryKey { get; set; }
    }
}
