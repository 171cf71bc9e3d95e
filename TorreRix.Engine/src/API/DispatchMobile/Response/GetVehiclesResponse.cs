/*
 * Returns vehicle details as a list on a ResponseTypeBase; the list starts null until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetVehiclesResponse : ResponseTypeBase
    {
        public List<VehicleDetails> Vehicles
        {
            get
            {
				return vehicles;
			}
            set
            {
				vehicles = value;
			}
        }
		private List<VehicleDetails> vehicles;
	}
}
