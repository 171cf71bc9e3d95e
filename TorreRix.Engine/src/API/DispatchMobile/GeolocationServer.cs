/*
 * Holds a single server URL string, stored and returned unchanged.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class GeolocationServer
    {
        private string url;

        public string Url { get => url; set => url = value; }
    }
}
