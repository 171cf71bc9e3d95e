/*
 * Gathers a customer's mission entry settings: a default service code, the address complement,
 * comment and reference slot lists, default packaging and an operation address, each nested group
 * carried as its own DTO.
 */
using TorreRix.Engine.API.DispatchUser.Addresses;

namespace TorreRix.Engine.API.DispatchUser.Customers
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
