/*
 * Extends GeoPositionV1 with one extra string, used within this assembly only.
 */
namespace TorreRix.Engine.API.DispatchOpenGeolocation
{
    internal class DeviceGeoPositionV1 : GeoPositionV1
    {
        public string ConstructorUniqueId { get; set; }
    }
}
