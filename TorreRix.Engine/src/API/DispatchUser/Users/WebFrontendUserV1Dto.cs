/*
 * Describes a web frontend user by identity fields and a nested Licencing object, which is null
 * unless assigned.
 */
namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class WebFrontendUserV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }

        public string Login { get; set; }

        public string Name { get; set; }

        public string Locale { get; set; }

        public WebFrontendUserLicencingV1Dto Licencing { get; set; }
    }
}
