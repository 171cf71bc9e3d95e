/*
 * Holds two availability flags for a web frontend user, both false unless set.
 */
namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class WebFrontendUserLicencingV1Dto : IDispatchApiDto
    {
        public bool IsStreetAutocompleteAvailable { get; set; }

        public bool IsAppointmentModuleAvailable { get; set; }
    }
}
