/*
 * Extends GeographyResponse with a Token string, the same kind of field that requests carry.
 */
namespace TorreRix.Engine.API.DispatchMaps.Response
{
    class AuthentifyResponse : TorreRix.Engine.API.DispatchMaps.Response.GeographyResponse
    {
        public string Token { get; set; }
    }
}
