/*
 * Code-and-label pair for a service family, same shape as ServiceFamilyDto.
 */
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceFamilyV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
