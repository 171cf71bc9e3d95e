/*
 * Pairs a favorite-address id with a full address object; nothing here checks that the two agree.
 */
using TorreRix.Engine.API.DispatchOrderer.Addresses;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public class CustomerFavoriteAddressV1Dto : IDispatchApiDto
    {
        public int CustomerFavoriteAddressId { get; set; }
        public AddressV1Dto Address { get; set; }
    }
}
