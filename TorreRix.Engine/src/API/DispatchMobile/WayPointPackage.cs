/*
 * Records one action taken on a barcoded package at a waypoint: when it happened, whether the
 * driver forced it, any anomaly, and the planned delivery date and address.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public partial class WayPointPackage
    {
        /// <summary>
        /// Values are powers of two, so they can be combined: Pickup | Anomaly gives 5, and a
        /// bitwise test against 4 detects the anomaly.
        /// </summary>
        [Flags]
        public enum WayPointPackageActionEnum
        {
            Pickup = 1,

            Delivery = 2,

            Anomaly = 4
        }

        public int WayPointPackageId { get; set; }

        public int WayPointId { get; set; }

        public string Barcode { get; set; }

        public bool ForcedByDriver { get; set; }

        public DateTime ActionUtcDate { get; set; }

        public string AnomalieCode { get; set; }

        public string AnomalyComment { get; set; }

        public string PackageType { get; set; }

        public WayPointPackageActionEnum Action { get; set; }

        public DateTime? ScheduledDeliveryUtcDate { get; set; }

        public int? DeliveryAddressId { get; set; }

        public string DeliveryExternalAddressCode { get; set; }
    }
}
