/*
 * Plain data holder for a vehicle type together with a quantity.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class VehicleTypeResource
    {
        public string Code { get; set; }
        public string Label { get; set; }
        public int Quantity { get; set; }
    }
}
