/*
 * Identifies one waypoint as either a pickup or a delivery, and ties it to its mission, transport,
 * round, regular order and customer through plain settable values.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class WayPointIdentity
    {
        public enum WayPointKindEnum
        {
            Pickup,

            Delivery
        }

        /// <summary>
        /// Pickup has the value 0, so a Kind that is never set reads as Pickup.
        /// </summary>
        public WayPointKindEnum Kind { get; set; }

        public int MissionId { get; set; }

        public int InternalTransportId { get; set; }

        public int TransportId { get; set; }

        public int RoundId { get; set; }

        public string MutualizedRegularOrderCode { get; set; }

        public string RegularOrderCode { get; set; }

        public int RegularOrderId { get; set; }

        public string RegularOrderLabel { get; set; }

        public string CustomerCode { get; set; }
    }
}
