/*
 * Wraps the comment entries for mission entry. The sequence can be null or empty, and no checks
 * are applied here.
 */
using TorreRix.Engine.API.DispatchOrderer.Customers;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    public class CustomerMissionEntryCommentsConfigurationV1Dto : IDispatchApiDto
    {
        public System.Collections.Generic.IEnumerable<CustomerMissionEntryCommentConfigurationV1Dto> Comments { get; set; }
    }
}
