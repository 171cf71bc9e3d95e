/*
 * Carries a batch of waypoint changes: each entry names a waypoint by id and holds its new details
 * and packages, while one flags value picks which parts of those entries are to be applied. The
 * constructors create the lists, so a new request and each new entry start with empty, non-null
 * collections that callers can append to directly.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class UpdateWayPointsRequest : RequestType
    {
        public UpdateWayPointsRequest()
        {
            // The list starts empty rather than null, but the public setter can still replace it
            // with null.
            Waypoints = new List<WayPointToUpdate>();
        }

        public List<WayPointToUpdate> Waypoints { get; set; }
        /// <summary>
        /// Flags combine with bitwise OR, for example WayPointBarcode | PackagesAction gives 16 +
        /// 8192 = 8216, and None (0) selects nothing.
        /// </summary>
        public WayPointToUpdate.UpdateModes UpdatesToApply { get; set; }

        public class WayPointToUpdate
        {
            public WayPointToUpdate()
            {
                Packages = new List<WayPointPackage>();
            }
            public int WayPointId { get; set; }
            public WayPointDetails Details { get; set; }
            public List<WayPointPackage> Packages { get; set; }

            /// <summary>
            /// Each member past None is its own power of two, so every combination maps to one
            /// distinct integer.
            /// </summary>
            [Flags]
            public enum UpdateModes
            {
                None = 0,
                FullWayPoint = 1,
                FullWayPointDetails = 2,
                FullWayPointPackages = 4,
                WayPointTransitDate = 8,
                WayPointBarcode = 16,
                WayPointSigner = 32,
                WayPointAnomaly = 64,
                WayPointPosition = 128,
                WayPointComments = 256,
                PackagesBarcode = 512,
                PackagesForcedByDriver = 1024,
                PackagesActionDate = 2048,
                PackagesAnomaly = 4096,
                PackagesAction = 8192,
                PackagesType = 16384,
                PackageDeliveryAddresse = 32768,
                PackageDeliveryDate = 65536
            }
        }
    }
}
