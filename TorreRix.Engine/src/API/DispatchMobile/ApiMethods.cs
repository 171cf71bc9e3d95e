namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Links the mobile builds for other applications.
    /// </summary>
    internal static class ApiMethods
    {
        internal static class RequestPasser
        {
            /// <summary>
            /// Map search link of a point: by coordinates ({0} latitude, {1} longitude) or by address
            /// ({0} number, {1} street, {2} postal code, {3} city); the escaped query fills the template.
            /// </summary>
            internal static class GoogleMapsApiLink
            {
                internal const string GeoCodesQuery = "{0},{1}";

                internal const string AddressQuery = "{0} {1} {2} {3}";

                internal const string GoogleMapsLinkTemplate = "https://www.google.com/maps/search/?api=1&query={0}";
            }
        }
    }
}
