/*
 * Holds an optional default package nature id and a quantity that may be fractional.
 */
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryPackagingConfigurationV1Dto : IDispatchApiDto
    {
        public int? DefaultPackageNatureId { get; set; }
        public double? DefaultPackageQuantity { get; set; }
    }
}
