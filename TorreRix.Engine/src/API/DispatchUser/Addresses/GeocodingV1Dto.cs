/*
 * Holds a geocoding level with decimal latitude and longitude; coordinates that are not set
 * default to zero.
 */
namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class GeocodingV1Dto : IDispatchApiDto
    {
        public GeocodingLevelEnumV1Dto GeocodingLevel { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
