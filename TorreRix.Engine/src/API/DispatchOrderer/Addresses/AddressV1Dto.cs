/*
 * Address record holding contact fields, nested geocoding and a city object; the city in turn
 * carries its country, so one instance holds the whole chain down to country level.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchOrderer.Addresses.Cities;

namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public class AddressV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }

        public string Name { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string AlternativePhone { get; set; }
        public string MobilePhone { get; set; }
        public string Fax { get; set; }
        public string AgencyCode { get; set; }
        /// <summary>
        /// Holds a category code as a plain string, not an AddressCategoryV1Dto object.
        /// </summary>
        public string AddressCategoryCode { get; set; }
        public string ExternalAddressCode { get; set; }
        public string Notes { get; set; }
        public GeocodingV1Dto Geocoding { get; set; }
        public CityV1Dto City { get; set; }
        /// <summary>
        /// Defaults to null rather than an empty list unless a caller assigns one.
        /// </summary>
        public List<string> Emails { get; set; }
    }
}
