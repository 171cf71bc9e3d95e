/*
 * Geocoding quality of an address, -1 impossible, 0 not geocoded.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    internal enum eGeocoding
    {
        IMPOSSIBLE = -1,
        NOT_GEOCODED = 0,
        ADDRESS = 1,
        CITY = 2,
        MANUAL = 3,
    }
}
