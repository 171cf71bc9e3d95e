/*
 * Returns time management types as a list on a ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetTimeManagementTypesResponseType : ResponseType
    {
        /// <summary>
        /// The base runs first and sets Status OK and an empty Errors list; this constructor then
        /// creates TimeManagementTypes empty, not null.
        /// </summary>
        public GetTimeManagementTypesResponseType()
            : base()
        {
            this.TimeManagementTypes = new List<TimeManagementType>();
        }

        public List<TimeManagementType> TimeManagementTypes
        {
            get
            {
				return timeManagementTypes;
			}
            set
            {
				timeManagementTypes = value;
			}
        }
		private List<TimeManagementType> timeManagementTypes;
	}
}
