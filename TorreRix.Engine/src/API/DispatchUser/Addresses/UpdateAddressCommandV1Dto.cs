/*
 * Carries an address update: the Id of the address plus the same fields as
 * CreateAddressCommandV1Dto, and it also implements IMutableAddressV1Dto.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class UpdateAddressCommandV1Dto : IMutableAddressV1Dto, IDispatchApiDto
    {
        /// <summary>
        /// This is an int, so it reads 0 when not set.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }

        public string Contact { get; set; }
        public List<string> Emails { get; set; }
        public string Phone { get; set; }

        public string AlternativePhone { get; set; }

        public string MobilePhone { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// This is also an int that defaults to 0, while Emails and Geocoding default to null when
        /// not set.
        /// </summary>
        public int CityId { get; set; }
        public string AgencyCode { get; set; }
        public string AddressCategoryCode { get; set; }
        public string ExternalAddressCode { get; set; }
        public string Notes { get; set; }

        public GeocodingV1Dto Geocoding { get; set; }
    }
}
