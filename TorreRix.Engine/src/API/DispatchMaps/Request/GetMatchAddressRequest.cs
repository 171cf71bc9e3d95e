/*
 * Asks for matches to one address; maxResults is unsigned, so it can never be negative.
 */
namespace TorreRix.Engine.API.DispatchMaps.Request
{
    class GetMatchAddressRequest : TorreRix.Engine.API.DispatchMaps.Request.GeographyRequest
    {
        public uint maxResults { get; set; }

        public TorreRix.Engine.API.DispatchMaps.Address sourceAddress { get; set; }
    }
}
