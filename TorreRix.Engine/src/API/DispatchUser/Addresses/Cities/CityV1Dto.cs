/*
 * City record with a post code and geocoding. It nests a country and carries agency, sector and
 * operation-zone codes.
 */
using TorreRix.Engine.API.DispatchUser.Addresses.Countries;

namespace TorreRix.Engine.API.DispatchUser.Addresses.Cities
{
    public class CityV1Dto : IDispatchApiDto
    {
        public int     Id        { get; set; }
        public string  Name      { get; set; }
        public string  PostCode { get; set; }
        public GeocodingV1Dto Geocoding { get; set; }
        public CountryV1Dto Country { get; set; }
        public string  AgencyCode     { get; set; }
        public string  SectorCode    { get; set; }
        public string  OperationZoneCode { get; set; } 
        /// <summary>
        /// Defaults to false, so a city counts as unavailable for mission entry unless this is set
        /// explicitly.
        /// </summary>
        public bool IsAvailableForMissionEntry { get; set; }
    }
}
