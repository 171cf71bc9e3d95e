/*
 * Itinerary request over an ordered address list and a routing profile, with flags that force the
 * first and last address and ask for a trace and route points; its members have lowercase names.
 */
namespace TorreRix.Engine.API.DispatchMaps.Request
{
    class ItineraryFromAddressesRequest : TorreRix.Engine.API.DispatchMaps.Request.GeographyRequest
    {
        /// <summary>
        /// Null until assigned; list order sets which entry counts as first and last.
        /// </summary>
        public System.Collections.Generic.List<TorreRix.Engine.API.DispatchMaps.Address> addresses { get; set; }

        public bool DownloadTrace { get; set; }

        public bool FirstAddressIsForced { get; set; }

        public bool LastAddressIsForced { get; set; }

        public TorreRix.Engine.API.DispatchMaps.ItineraryCalculationProfile profile { get; set; }

        public bool withRoutePoints { get; set; }
    }
}
