/*
 * Holds the reference slots, plus a flag stored apart from each slot's IsMandatory that requires
 * at least one reference.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryReferencesConfigurationV1Dto : IDispatchApiDto
    {
        public bool IsAtLeastOneReferenceMandatory { get; set; }
        public IEnumerable<CustomerMissionEntryReferenceConfigurationV1Dto> References { get; set; }
    }
}
