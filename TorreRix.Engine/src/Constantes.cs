namespace TorreRix.Engine
{
    /// <summary>
    /// Default texts and server addresses of the options (a workflow's Options replace the
    /// addresses). The URL parts match the options' DefaultValue attributes.
    /// </summary>
    internal static class Constantes
    {
        internal const string SousEvenement_ReglementAContrerelbourser_2 = "{0} : {1} {2}";

        internal const string PaiementALaLivraison = "Dispatch.TransportOrder.Attributes.CashOnDelivery";

        internal const string UnSymboleMonetaireDemo = "€";

        internal static class WCF
        {
            internal const string UrlStore = "http://store.example/DrarenoStoreWebSite/api/MaintenanceApi.svc/REST/json/";

            internal static class UrlApi
            {
                internal const string Racine = "drareno";

                internal const string Platform = "dispatch";

                internal const string ShortenerDomain = "shortener.example";

                internal const string ErkAccessClientId = "YOUR_ACCESS_CLIENT_ID";

                internal const string DrarenoMaps = "https://maps.example/DrarenoMaps-31800/DrarenoMaps.svc/";

                internal const string DispatchApi = "https://dispatchweb.example/webmanager/WCFDispatchAPI.svc/REST_HTTPS/";
            }
        }
    }
}
