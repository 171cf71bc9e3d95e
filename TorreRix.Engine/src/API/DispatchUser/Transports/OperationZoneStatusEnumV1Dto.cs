/*
 * Byte-backed zone status: 0 Undefined, 1 Defined.
 */
namespace TorreRix.Engine.API.DispatchUser.Transports
{
    public enum OperationZoneStatusEnumV1Dto : byte
    {
        Undefined = 0,
        Defined = 1
    }
}
