/*
 * Gathers a customer's mission-entry settings: a default service code, lists of address
 * complements and comments, reference and packaging settings, and an operation address. Each part
 * is a separate object that can be left null, so readers must check each one before using it.
 */
using TorreRix.Engine.API.DispatchOrderer.Addresses;
using TorreRix.Engine.API.DispatchOrderer.Customers;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    public class CustomerMissionEntryConfigurationV1Dto : IDispatchApiDto
    {
        public string DefaultServiceCode { get; set; }
        public CustomerMissionEntryAddressComplementsConfigurationV1Dto AddressComplements { get; set; }
        public CustomerMissionEntryCommentsConfigurationV1Dto Comments { get; set; }
        public CustomerMissionEntryReferencesConfigurationV1Dto References { get; set; }
        public CustomerMissionEntryPackagingConfigurationV1Dto Packaging { get; set; }
        public AddressV1Dto OperationAddress { get; set; }
    }
}
