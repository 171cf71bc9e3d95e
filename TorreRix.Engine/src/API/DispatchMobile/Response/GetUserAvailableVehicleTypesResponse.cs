/*
 * Returns the vehicle type resources available to a user as a list on a ResponseTypeBase; the list
 * starts null.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetUserAvailableVehicleTypesResponse : ResponseTypeBase
    {
        public List<VehicleTypeResource> Resources
        {
            get
            {
				return resources;
			}
            set
            {
				resources = value;
			}
        }
		private List<VehicleTypeResource> resources;
	}
}
