/*
 * Groups a customer's address complement slots into one sequence, which may be empty.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryAddressComplementsConfigurationV1Dto : IDispatchApiDto
    {
        public IEnumerable<CustomerMissionEntryAddressComplementConfigurationV1Dto> Complements { get; set; }
    }
}
