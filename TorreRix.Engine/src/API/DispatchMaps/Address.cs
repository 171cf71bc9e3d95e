/*
 * Plain address record used by the match-address and itinerary requests in this namespace; it
 * holds text fields, optional coordinates and a geocoding level, none of them checked.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    class Address
    {
        public string City { get; set; }

        public string City2 { get; set; }

        /// <summary>
        /// Coordinates is a class, so this stays null until it is assigned.
        /// </summary>
        public Coordinates Coordinates { get; set; }

        public string Country { get; set; }

        public string ExternalId { get; set; }

        public eGeocoding GeocodingLevel { get; set; }

        public string PostalCode { get; set; }

        public string Street { get; set; }

        public string StreetNumber { get; set; }
    }
}
