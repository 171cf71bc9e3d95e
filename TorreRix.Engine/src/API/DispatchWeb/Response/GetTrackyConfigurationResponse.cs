/*
 * Holds five string settings and two nested configuration objects; it is public and does not
 * derive from ResponseType, so it carries no Errors or Status.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    public class GetTrackyConfigurationResponse
    {
        public string License { get; set; }
        public string OrdererCode { get; set; }
        public string OrdererLang { get; set; }
        public string Token { get; set; }
        public string UrlCssDirectory { get; set; }
        public TrackyOrdererConfiguration TrackyOrdererConfiguration { get; set; }
        public DrarenoMapsConfiguration DrarenoMapsConfiguration { get; set; }
    }
}
