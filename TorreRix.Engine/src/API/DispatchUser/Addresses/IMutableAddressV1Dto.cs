/*
 * Getter-only view of an editable address DTO: name, street parts, contact channels, city id,
 * classification codes, notes and geocoding.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public interface IMutableAddressV1Dto : IDispatchApiDto
    {
        string Name { get; }

        string StreetNumber { get; }
        string StreetName { get; }
        string AddressLine1 { get; }
        string AddressLine2 { get; }

        string Contact { get; }
        /// <summary>
        /// The only multi-valued contact field; phone, mobile and fax are single strings.
        /// </summary>
        List<string> Emails { get; }
        string Phone { get; }
        string AlternativePhone { get; }
        string MobilePhone { get; }
        string Fax { get; }

        int CityId { get; }

        string AgencyCode { get; }
        string AddressCategoryCode { get; }
        string ExternalAddressCode { get; }

        string Notes { get; }

        GeocodingV1Dto Geocoding { get; }
    }
}
