/*
 * Orders mission points for display. Each point holds its mission, its point and index, a
 * reference date, a display type and a sort mode. CompareTo ranks points by point index, round,
 * date, mission index and display type. The nested comparer first asks a MissionComparer built
 * from a sort string and workflow context, and falls back to CompareTo or display type only when
 * that comparer returns zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using System.Linq;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    internal class PointDisplayViewModel : IMissionReference
    {
        /// <summary>
        /// When position decides nothing, the dates pick the rule: equal dates fall to mission
        /// index and then display type. Differing dates are ordered by date only within one round;
        /// across rounds the lower round id wins, whatever the dates, so round 2 precedes round 5.
        /// </summary>
        public int CompareTo(PointDisplayViewModel other)
        {
            // Position is skipped when either point's Index is 100000 or time sorting is on.
            if (Point.Index == 100000 || other.Point.Index == 100000 || ShipmentSortMode == ShipmentSortMode.Time ||
                Point.Index.CompareTo(other.Point.Index) == 0)
            {
                if (RefDate.CompareTo(other.RefDate) == 0)
                {
                    if (InnerMission.MissionIndex.CompareTo(other.InnerMission.MissionIndex) == 0)
                        return PointDisplayType.CompareTo(other.PointDisplayType);

                    return InnerMission.MissionIndex.CompareTo(other.InnerMission.MissionIndex);
                }

                if (InnerMission.RoundId == other.InnerMission.RoundId)
                    return RefDate.CompareTo(other.RefDate);

                return InnerMission.RoundId.CompareTo(other.InnerMission.RoundId);
            }

            return Point.Index.CompareTo(other.Point.Index);
        }

        public DateTime RefDate { get; set; }

        public ShipmentSortMode ShipmentSortMode { get; set; }

        public ReferencePointEnum PointDisplayType { get; set; }

        public Mission InnerMission { get; set; }

        public Point Point { get; set; }
        public ShipmentDisplayMode ShipmentDisplayMode { get; set; }

        public class PointDisplaySpecificComparer : IComparer<PointDisplayViewModel>
        {
            private readonly MissionComparer missionSpecificComparer;

            
            public PointDisplaySpecificComparer(string specificSort, WorkflowContext workflowContext)
            {
                this.missionSpecificComparer = new MissionComparer(specificSort, workflowContext);
            }

            private static bool AreSameMission(IMissionReference x, IMissionReference y)
            {
                if (x.InnerMission == null || y.InnerMission == null)
                    return false;
                return x.InnerMission.InternalMissionID == y.InnerMission.InternalMissionID;
            }

            /// <summary>
            /// Null points sort after non-null ones, and the same reference is equal without
            /// consulting the mission comparer.
            /// </summary>
            public int Compare(PointDisplayViewModel x, PointDisplayViewModel y)
            {
                if (ReferenceEquals(x, y)) return 0;
                if (x == null) return 1;
                if (y == null) return -1;

                var sortResult = missionSpecificComparer.Compare(x.InnerMission, y.InnerMission, x.PointDisplayType,
                    y.PointDisplayType);

                if (sortResult != 0) return sortResult;

                // Points of different missions, or with a missing mission on either side, take
                // CompareTo's ordering.
                if (!AreSameMission(x, y))
                    return x.CompareTo(y);

                if (x.PointDisplayType == y.PointDisplayType) return 0;

                // Within one mission, a point whose display type is the enum's default value is
                // placed first.
                return x.PointDisplayType == default(ReferencePointEnum) ? -1 : 1;
            }
        }
    }
}
