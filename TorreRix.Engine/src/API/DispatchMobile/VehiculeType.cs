/*
 * Plain data holder for a vehicle type's code and label strings.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class VehiculeType
    {
        public string CodeVehiculeType { get; set; }
        public string LabelVehiculeType { get; set; }
    }
}
