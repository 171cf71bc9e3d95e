/*
 * Mission entry type: Default 0, Pickup 1, Delivery 2.
 */
namespace TorreRix.Engine.API.DispatchUser.Users
{
    public enum MissionEntryTypeEnumV1Dto
    {
        Default = 0,
        Pickup = 1,
        Delivery = 2
    }
}
