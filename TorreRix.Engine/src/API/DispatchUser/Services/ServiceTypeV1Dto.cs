/*
 * Code-and-label pair for a service type, nested inside ServiceV1Dto.
 */
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceTypeV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
