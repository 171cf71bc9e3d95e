/*
 * Holds a geocoded position as decimal latitude and longitude, together with its geocoding level.
 */
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public class GeocodingV1Dto : IDispatchApiDto
    {
        public GeocodingLevelEnumV1Dto GeocodingLevel { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
