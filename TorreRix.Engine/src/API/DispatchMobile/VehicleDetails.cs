/*
 * Plain data holder for one vehicle's identity strings and its decimal payload, dimension and
 * volume figures; no units are fixed here and no value is range-checked.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class VehicleDetails
    {
        public string Code { get; set; }
        public string TypeCode { get; set; }
        public string Label { get; set; }
        public string Registration { get; set; }
        public string TrailerCode { get; set; }
        public decimal Payload { get; set; }
        public decimal Length { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public decimal OverallHeight { get; set; }
        public decimal WorkingVolume { get; set; }
    }
}
