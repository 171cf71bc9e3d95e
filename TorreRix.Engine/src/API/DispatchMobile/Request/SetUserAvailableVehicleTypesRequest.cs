/*
 * Request carrying a list of vehicle type resources for the user.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class SetUserAvailableVehicleTypesRequest : RequestTypeBase
    {
        public List<VehicleTypeResource> Resources { get; set; }
    }
}
