/*
 * Pairs a list of missions with a PaginationResult on a ResponseType; both start null.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetPaginatedMissionsResponse : ResponseType
    {
        public List<Mission> Missions
        {
            get
            {
				return missions;
			}
            set
            {
				missions = value;
			}
        }

        /// <summary>
        /// Set separately from Missions; nothing in this class checks that the two agree.
        /// </summary>
        public PaginationResult Pagination
        {
            get
            {
				return pagination;
			}
            set
            {
				pagination = value;
			}
        }
		private List<Mission> missions; private PaginationResult pagination;
	}
}
