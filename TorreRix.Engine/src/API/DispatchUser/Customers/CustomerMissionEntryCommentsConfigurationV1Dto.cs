/*
 * Wraps the sequence of comment slots offered for a customer's mission entry.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryCommentsConfigurationV1Dto : IDispatchApiDto
    {
        public IEnumerable<CustomerMissionEntryCommentConfigurationV1Dto> Comments { get; set; }
    }
}
