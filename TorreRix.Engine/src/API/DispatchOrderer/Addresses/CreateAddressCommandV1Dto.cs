/*
 * Holds the values sent to create an address: a name, street parts, contact details, a city given
 * by integer id, several codes, notes and optional geocoding. No validation or defaults are
 * applied here, so any string property and the Emails list can be null.
 */
using TorreRix.Engine.API.DispatchOrderer.Addresses;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public class CreateAddressCommandV1Dto : IDispatchApiDto
    {
        public string Name { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Contact { get; set; }
        public System.Collections.Generic.List<string> Emails { get; set; }
        public string Phone { get; set; }
        public string AlternativePhone { get; set; }
        public string MobilePhone { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// CityId is a non-nullable int, so an unset value stays 0 rather than null.
        /// </summary>
        public int CityId { get; set; }
        public string AgencyCode { get; set; }
        public string AddressCategoryCode { get; set; }
        public string ExternalAddressCode { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Geocoding is a separate object that is null unless a caller sets it.
        /// </summary>
        public GeocodingV1Dto Geocoding { get; set; }
    }
}
