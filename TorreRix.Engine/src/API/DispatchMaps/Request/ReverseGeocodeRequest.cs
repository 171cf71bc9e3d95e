/*
 * Reverse-geocode request: a single point plus the inherited language and credential fields.
 */
namespace TorreRix.Engine.API.DispatchMaps.Request
{
    class ReverseGeocodeRequest : TorreRix.Engine.API.DispatchMaps.Request.GeographyRequest
    {
        public TorreRix.Engine.API.DispatchMaps.Coordinates Point { get; set; }
    }
}
