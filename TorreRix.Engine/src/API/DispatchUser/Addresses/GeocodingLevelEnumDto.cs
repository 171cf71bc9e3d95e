/*
 * Geocoding level DTO numbered like its V1 counterpart, from -1 to 3.
 */
namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    public enum GeocodingLevelEnumDto
    {
        Impossible = -1,
        None = 0,
        Address = 1,
        City = 2,
        Manual = 3
    }
}
