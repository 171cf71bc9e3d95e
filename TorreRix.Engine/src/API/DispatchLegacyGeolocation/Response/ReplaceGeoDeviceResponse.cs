/*
 * Reports the outcome of a device replacement as a success flag plus error text.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Response
{
    class ReplaceGeoDeviceResponse
    {
        public bool Succeed { get; set; }

        public string Error { get; set; }
    }
}
