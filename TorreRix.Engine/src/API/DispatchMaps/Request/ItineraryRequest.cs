/*
 * Holds the same data as ItineraryFromAddressesRequest under PascalCase names, with singular
 * WithRoutePoint; the two classes share only their base.
 */
namespace TorreRix.Engine.API.DispatchMaps.Request
{
    class ItineraryRequest : TorreRix.Engine.API.DispatchMaps.Request.GeographyRequest
    {
        public System.Collections.Generic.List<TorreRix.Engine.API.DispatchMaps.Address> Addresses { get; set; }

        public bool DownloadTrace { get; set; }

        public bool FirstAddressIsForced { get; set; }

        public bool LastAddressIsForced { get; set; }

        /// <summary>
        /// Null until assigned, like Addresses.
        /// </summary>
        public TorreRix.Engine.API.DispatchMaps.ItineraryCalculationProfile Profile { get; set; }

        public bool WithRoutePoint { get; set; }
    }
}
