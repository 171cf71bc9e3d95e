/*
 * Groups a location with its offers and availabilities; neither list is initialized, so each stays
 * null until set.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class OffersAndAvailabilities
    {
        public OfferLocationAndIdentity LocationAndIdentity { get; set; }
        public List<Offer> Offers { get; set; }
        public List<Availability> Availabilities { get; set; }
    }
}
