/*
 * Holds a country as a code paired with a display label, both plain strings.
 */
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Addresses.Countries
{
    public class CountryV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
