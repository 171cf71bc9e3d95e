/*
 * Wraps one DeviceV1 under Device, which is null until assigned.
 */
namespace TorreRix.Engine.API.DispatchOpenGeolocation.Response
{
    internal class DeviceV1Response
    {
        public DeviceV1 Device { get; set; }
    }
}
