/*
 * Holds optional default package nature and quantity for a customer's mission entries, sent as a
 * dispatch API payload.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    // See CustomerMissionEntryPackagingConfiguration.
    public class CustomerMissionEntryPackagingConfigurationV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// Both defaults are nullable, so either one may be absent.
        /// </summary>
        public int? DefaultPackageNatureId { get; set; }
        public double? DefaultPackageQuantity { get; set; }
    }
}
