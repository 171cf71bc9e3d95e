/*
 * Groups the reference field settings for a customer's mission entries, with a flag that requires
 * at least one reference to be filled in.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    // See CustomerMissionEntryReferencesConfiguration.
    public class CustomerMissionEntryReferencesConfigurationV1Dto : IDispatchApiDto
    {
        public bool IsAtLeastOneReferenceMandatory { get; set; }
        /// <summary>
        /// Each item is the single-reference DTO beside this one, and the sequence is null until
        /// something assigns it.
        /// </summary>
        public IEnumerable<CustomerMissionEntryReferenceConfigurationV1Dto> References { get; set; }
    }
}
