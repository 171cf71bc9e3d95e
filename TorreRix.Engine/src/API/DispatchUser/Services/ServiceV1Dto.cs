/*
 * Service code and label with its nested type; LocalizedLabelId is nullable, so a localized label
 * may be absent.
 */
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
        public int? LocalizedLabelId { get; set; }
        public ServiceTypeV1Dto ServiceType { get; set; }
    }
}
