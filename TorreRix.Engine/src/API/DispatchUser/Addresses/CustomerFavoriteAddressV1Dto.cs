/*
 * Pairs a favorite-address id with the full AddressV1Dto it refers to.
 */
namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public class CustomerFavoriteAddressV1Dto : IDispatchApiDto
    {
        public int CustomerFavoriteAddressId { get; set; }
        public AddressV1Dto Address { get; set; }
    }
}
