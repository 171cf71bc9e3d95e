/*
 * Data holder for one stop on a route: its identity, address, ordering, scheduled date and
 * condition, and the packages handled there. The class is partial, so other declarations may add
 * members.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public partial class WayPoint
    {
        public WayPoint()
        {
            // Only Packages is initialised, so it starts empty; AnnouncedPackages stays null until
            // assigned.
            Packages = new List<WayPointPackage>();
        }

        public int WayPointId { get; set; }
        public WayPointIdentity Identity { get; set; }
        public Address WayPointAddress { get; set; }
        public bool IsOptional { get; set; }
        public int Order { get; set; }
        public DateTime ScheduledUtcDate { get; set; }
        public RelDate ScheduledDateCondition { get; set; }
        public int MinuteDelay { get; set; }
        public WayPointDetails Details { get; set; }
        public List<WayPointPackage> Packages { get; set; }
        public List<WayPointAnnouncedPackage> AnnouncedPackages { get; set; }
        public string OperationZoneCode { get; set; }
        public DateTime ReferenceUtcDate { get; set; }
    }
}
