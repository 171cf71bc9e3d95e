/*
 * Reference point choice: PickUpPoint 0 or DeliveryPoint 1.
 */
namespace TorreRix.Engine
{
    public enum ReferencePointEnum
    {
        PickUpPoint,
        DeliveryPoint
    }
}
