/*
 * Holds one street suggestion as plain strings: number, street, city, post code and country code.
 */
namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class StreetSuggestionV1Dto : IDispatchApiDto
    {
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string CityName { get; set; }
        public string PostCode { get; set; }
        public string CountryCode { get; set; }
    }
}
