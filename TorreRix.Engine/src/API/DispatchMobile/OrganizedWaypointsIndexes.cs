/*
 * Gives a waypoint's InternalId, pickup flag and ordering Index, plus an optional calculated time.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class OrganizedWaypointsIndexes
    {
        public int InternalId { get; set; }
        public bool IsPickup { get; set; }
        public int Index { get; set; }
        public DateTime? CalculatedDateTime { get; set; }
    }
}
