/*
 * Defines one address complement entry as a number paired with a label.
 */
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    public class CustomerMissionEntryAddressComplementConfigurationV1Dto : IDispatchApiDto
    {
        public int Number { get; set; }
        public string Label { get; set; }
    }
}
