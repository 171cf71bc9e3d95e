/*
 * Wraps the address complement entries for mission entry. The sequence can be null or empty.
 * Nothing here checks the order or the numbering of the entries.
 */
using TorreRix.Engine.API.DispatchOrderer.Customers;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    public class CustomerMissionEntryAddressComplementsConfigurationV1Dto : IDispatchApiDto
    {
        public System.Collections.Generic.IEnumerable<CustomerMissionEntryAddressComplementConfigurationV1Dto> Complements { get; set; }
    }
}
