/*
 * Wraps the Address of an offer and holds no other data.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class OfferLocationAndIdentity
    {
        public Address Address { get; set; }
    }
}
