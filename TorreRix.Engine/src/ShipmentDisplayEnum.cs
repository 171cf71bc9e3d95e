/*
 * Shipment display modes, implicit 0 to 3, with Tracking pinned at 4.
 */
namespace TorreRix.Engine
{
    public enum ShipmentDisplayEnum
    {
        Defaut,
        Mission,
        PointDePassage,
        PointDePassageDetaille,
        Tracking = 4
    }
}
