/*
 * Holds the offer and availability counts for one UTC date as plain settable integers.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class OffersAndAvailabilitiesSummary
    {
        public DateTime DateUtc { get; set; }
        public int OfferCount { get; set; }
        public int AvailabilityCount { get; set; }
    }
}
