/*
 * Availability filter values: No 0, Yes 1, Any 2.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    public enum EntityAvailabilityFilterV1Enum
    {
        No = 0,
        Yes = 1,
        Any = 2
    }
}
