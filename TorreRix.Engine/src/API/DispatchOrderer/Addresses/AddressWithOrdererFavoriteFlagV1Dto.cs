/*
 * Extends AddressV1Dto with one flag, false when never set.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public class AddressWithOrdererFavoriteFlagV1Dto : AddressV1Dto
    {
        public bool IsOrdererFavorite { get; set; }
    }
}
