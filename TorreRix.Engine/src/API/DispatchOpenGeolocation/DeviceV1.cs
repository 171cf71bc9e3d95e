/*
 * Plain property bag describing a device together with the vehicle it is fitted to.
 */
namespace TorreRix.Engine.API.DispatchOpenGeolocation
{
    internal class DeviceV1
    {
        public string ConstructorUniqueId { get; set; }
        public string FriendlyName { get; set; }
        public string PhoneNumber { get; set; }
        public string SimNumber { get; set; }
        public string VehicleDeviceLocation { get; set; }
        public string SerialNumber { get; set; }
        public string VehicleIdentificationNumber { get; set; }
        public string VehicleFriendlyName { get; set; }
        public string PlateNumber { get; set; }
        /// <summary>
        /// Odometer reading and pay-per-use flag are nullable, so "not provided" stays distinct
        /// from zero or false; InternalId is not nullable and defaults to 0.
        /// </summary>
        public int? OdometerValueOnSetup { get; set; }
        public bool? IsPayPerUse { get; set; }
        public int InternalId { get; set; }
    }
}
