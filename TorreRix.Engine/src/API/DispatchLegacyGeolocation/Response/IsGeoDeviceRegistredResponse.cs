/*
 * Returns an optional device id, which stays null when unset, alongside an error string.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Response
{
    internal class IsGeoDeviceRegistredResponse
    {
        public int? DeviceId
        {
            get;
            set;
        }

        public string Error
        {
            get;
            set;
        }
    }
}
