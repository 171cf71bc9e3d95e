/*
 * Geocoding level DTO for orderer addresses, from -1 Impossible to 3 Manual.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Addresses
{
    public enum GeocodingLevelEnumV1Dto
    {
        Impossible = -1,
        None = 0,
        Address = 1,
        City = 2,
        Manual = 3
    }
}
