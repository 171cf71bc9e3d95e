/*
 * Plain data holder pairing a vehicle, its trailer and its handler with the vehicle type code.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class Vehicle
    {
        public string VehicleCode { get; set; }
        public string VehicleLabel { get; set; }
        public string VehicleRegistration { get; set; }
        public string TrailerCode { get; set; }
        public string TrailerLabel { get; set; }
        public string TrailerRegistration { get; set; }
        public string HandlerCode { get; set; }
        public string HandlerLabel { get; set; }
        public string VehicleTypeCode { get; set; }
        /// <summary>
        /// HandlerId is the only non-string member here, so it reads 0 rather than null when unset.
        /// </summary>
        public int HandlerId { get; set; }
    }
}
