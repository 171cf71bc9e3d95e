/*
 * Base class for the map requests, holding language, login, password, source and token strings
 * that every derived request inherits.
 */
namespace TorreRix.Engine.API.DispatchMaps.Request
{
    class GeographyRequest
    {
        public string Lang { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Source { get; set; }

        public string Token { get; set; }
    }
}
