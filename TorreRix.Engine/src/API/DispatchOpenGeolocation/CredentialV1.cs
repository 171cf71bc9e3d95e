/*
 * Holds a license and an API key as strings, used within this assembly only.
 */
namespace TorreRix.Engine.API.DispatchOpenGeolocation
{
    internal class CredentialV1
    {
        public string License { get; set; }

        public string ApiKey { get; set; }
    }
}
