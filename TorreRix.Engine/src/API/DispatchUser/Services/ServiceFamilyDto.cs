/*
 * Code-and-label pair naming a service family, nested inside ServiceDto.
 */
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceFamilyDto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
    }
}
