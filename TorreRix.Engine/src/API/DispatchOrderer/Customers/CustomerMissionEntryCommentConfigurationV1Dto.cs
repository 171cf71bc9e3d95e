/*
 * Defines one mission-entry comment entry as a number paired with a label.
 */
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    public class CustomerMissionEntryCommentConfigurationV1Dto : IDispatchApiDto
    {
        public int Number { get; set; }
        public string Label { get; set; }
    }
}
