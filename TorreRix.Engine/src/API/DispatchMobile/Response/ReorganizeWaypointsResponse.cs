/*
 * Reports a waypoint reorganisation on a ResponseTypeBase with three parts: a flag for whether the
 * order changed, an error message string and a list of OrganizedWaypointsIndexes. Only the list is
 * created in the constructor; the flag starts false and the message starts null.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal  class ReorganizeWaypointsResponse : ResponseTypeBase
    {
        public ReorganizeWaypointsResponse()
            : base()
        {
            this.ReorganizedWaypoints = new List<OrganizedWaypointsIndexes>();
        }

        public bool OrganizationChanged
        {
            get
            {
				return organizationChanged;
			}
            set
            {
				organizationChanged = value;
			}
        }

        /// <summary>
        /// Separate from the inherited Message property; both can be set on the same response.
        /// </summary>
        public string ReorganizationErrorMessage
        {
            get
            {
				return reorganizationErrorMessage;
			}
            set
            {
				reorganizationErrorMessage = value;
			}
        }

        public List<OrganizedWaypointsIndexes> ReorganizedWaypoints
        {
            get
            {
				return reorganizedWaypoints;
			}
            set
            {
				reorganizedWaypoints = value;
			}
        }
		private bool organizationChanged; private string reorganizationErrorMessage; private List<OrganizedWaypointsIndexes> reorganizedWaypoints;
	}
}
