/*
 * Code-and-label pair for a suggested service, with no further behaviour.
 */
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceSuggestionV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
