/*
 * Returns substates as a list on a ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetSubstatesTypesResponse : ResponseType
    {
        /// <summary>
        /// Starts Substates as an empty list, so an unfilled response yields zero items instead of
        /// null.
        /// </summary>
        public GetSubstatesTypesResponse()
            : base()
        {
            this.Substates = new List<Substate>();
        }

        public List<Substate> Substates
        {
            get
            {
				return substates;
			}
            set
            {
				substates = value;
			}
        }
		private List<Substate> substates;
	}
}
