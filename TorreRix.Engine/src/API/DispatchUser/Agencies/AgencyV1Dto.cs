/*
 * An agency's code and label, with a nullable GeneralParameterId.
 */
namespace TorreRix.Engine.API.DispatchUser.Agencies
{
    public class AgencyV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }

        public short? GeneralParameterId { get; set; }
    }
}
