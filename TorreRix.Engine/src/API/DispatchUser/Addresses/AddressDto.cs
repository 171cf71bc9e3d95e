/*
 * Flat address record with name, street and contact fields. It nests geocoding and a city for
 * location, and Emails holds zero or more addresses. A derived type adds one customer-favourite
 * flag.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.Addresses.AddressDto;
using TorreRix.Engine.API.DispatchUser.Addresses.Cities;

namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class AddressV1Dto : IDispatchApiDto
    {
        public int    Id             { get; set; }
        public string Name           { get; set; }
        public string StreetNumber   { get; set; }
        public string StreetName     { get; set; }
        public string AddressLine1   { get; set; }
        public string AddressLine2   { get; set; }
        public string Contact        { get; set; }
        public string Phone          { get; set; }
        public string AlternativePhone { get; set; }
        public string MobilePhone    { get; set; }
        public string Fax            { get; set; }
        public string AgencyCode     { get; set; }
        /// <summary>
        /// Holds only the category's code string; the category's label is not carried here.
        /// </summary>
        public string AddressCategoryCode { get; set; }
        public string ExternalAddressCode { get; set; }
        public string Notes               { get; set; }

        public GeocodingV1Dto Geocoding { get; set; }
        public CityV1Dto City { get; set; }
        
        /// <summary>
        /// Not initialised, so it stays null unless it is set.
        /// </summary>
        public List<string> Emails { get; set; }
    }

    /// <summary>
    /// Carries every AddressV1Dto field unchanged and adds only the favourite flag, which is false
    /// when unset.
    /// </summary>
    public class AddressWithCustomerFavoriteFlagV1Dto : AddressV1Dto
    {
        public bool IsCustomerFavorite { get; set; }
    }
}
