/*
 * Wraps a single session token string and has no other members.
 */
namespace TorreRix.Engine.API.DispatchOpenGeolocation.Response
{
    internal class AuthenticationV1Response
    {
        public string SessionToken { get; set; }
    }
}
