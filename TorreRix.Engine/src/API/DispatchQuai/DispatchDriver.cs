/*
 * Describes a driver by id, code, label and employment type.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchDriver
    {
        /// <summary>
        /// The values are explicit, so stored or serialized integers keep their meaning if the
        /// members are reordered.
        /// </summary>
        public enum DriverTypeEnum
        {
            Employee = 0,
            SubContractor = 1,
            SubContractorEmployee = 2
        }
        
        public int Id { get; set; }
        public string Code { get; set; }
        public string Label { get; set; }
        public DriverTypeEnum DriverType { get; set; }
    }
}
