/*
 * Pairs a device identifier and a license, both unchecked strings, to ask whether a terminal is
 * registered.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Request
{
    internal class IsGeoDeviceRegistredParam
    {
        public string ConstructorDeviceId
        {
            get;
            set;
        }

        public string License
        {
            get;
            set;
        }
    }
}
