/*
 * Wraps a List of GeoData records, each pairing cell and GPS readings.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Request
{
    using System.Collections.Generic;

    internal class GeoDataListParameter
    {
        public List<GeoData> ListGeoData { 
            get; 
            set; 
        }
    }
}
