/*
 * Carries GeoData records as a fixed-size array rather than a List.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Request
{
    internal class PushGeoDatasListRequest
    {
        public GeoData[] ListGeoData
        {
            get;
            set;
        }
    }
}
