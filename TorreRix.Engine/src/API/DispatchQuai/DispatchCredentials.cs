/*
 * Bundles a login, password and session token for DispatchQuai API calls.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchCredentials
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string SessionToken { get; set; }
    }
}
