/*
 * Code and label pair identifying a country.
 */
namespace TorreRix.Engine.API.DispatchUser.Addresses.Countries
{
    public class CountryV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
