/*
 * City record nested inside AddressV1Dto; it carries its own geocoding and a CountryV1Dto, and
 * keeps agency, sector and zone as code strings.
 */
using TorreRix.Engine.API.DispatchOrderer.Addresses.Countries;

namespace TorreRix.Engine.API.DispatchOrderer.Addresses.Cities
{
    public class CityV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PostCode { get; set; }  
        public GeocodingV1Dto Geocoding { get; set; }
        public CountryV1Dto Country { get; set; }
        public string AgencyCode { get; set; }
        public string SectorCode { get; set; }
        public string OperationZoneCode { get; set; }
        /// <summary>
        /// A plain bool, so it reads false whenever it was never set.
        /// </summary>
        public bool IsAvailableForMissionEntry { get; set; }
    }
}
