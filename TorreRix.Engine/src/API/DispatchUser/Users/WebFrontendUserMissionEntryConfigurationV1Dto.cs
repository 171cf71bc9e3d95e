/*
 * Wraps mission entry default values in one Default property, null unless assigned.
 */
namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class WebFrontendUserMissionEntryConfigurationV1Dto : IDispatchApiDto
    {
        public WebFrontendUserMissionEntryDefaultValuesV1Dto Default { get; set; }
    }
}
