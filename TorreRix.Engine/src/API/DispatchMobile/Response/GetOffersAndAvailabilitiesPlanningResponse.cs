/*
 * Wraps a list of offer and availability summaries, exposed as Planning, in a ResponseTypeBase;
 * nothing creates the list, so it is null until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetOffersAndAvailabilitiesPlanningResponse : ResponseTypeBase
    {
        public List<OffersAndAvailabilitiesSummary> Planning
        {
            get
            {
				return planning;
			}
            set
            {
				planning = value;
			}
        }
		private List<OffersAndAvailabilitiesSummary> planning;
	}
}
