/*
 * Carries the fields needed to create an address: a name, street parts, two free address lines,
 * contact details, codes, notes and optional geocoding. It has the same fields as
 * UpdateAddressCommandV1Dto except Id, and it does not implement IMutableAddressV1Dto.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class CreateAddressCommandV1Dto : IDispatchApiDto
    {
        public string Name { get; set; }

        public string StreetNumber { get; set; }

        public string StreetName { get; set; }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }

        public string Contact { get; set; }
        /// <summary>
        /// Nothing initializes this list, so it stays null unless a value is set.
        /// </summary>
        public List<string> Emails { get; set; }
        public string Phone { get; set; }
        public string AlternativePhone { get; set; }
        public string MobilePhone { get; set; }
        public string Fax { get; set; }
        public int CityId { get; set; }
        public string AgencyCode { get; set; }
        public string AddressCategoryCode { get; set; }
        public string ExternalAddressCode { get; set; }
        public string Notes { get; set; }
        public GeocodingV1Dto Geocoding { get; set; }
    }
}
