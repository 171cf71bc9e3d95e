/*
 * Distribution mode with implicit values: None 0, Pickup 1, Delivery 2.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum DistributionModeEnum
    {
        None, Pickup, Delivery
    }
}
