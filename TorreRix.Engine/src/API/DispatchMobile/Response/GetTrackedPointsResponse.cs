/*
 * Returns tracked points as a list of WayPoint on a ResponseTypeBase; the list starts null because
 * nothing creates it.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetTrackedPointsResponse : ResponseTypeBase
    {
        public List<WayPoint> TrackedPoints
        {
            get
            {
				return trackedPoints;
			}
            set
            {
				trackedPoints = value;
			}
        }
		private List<WayPoint> trackedPoints;
	}
}
