/*
 * Holds one numbered, labelled address complement slot for mission entry.
 */
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryAddressComplementConfigurationV1Dto : IDispatchApiDto
    {
        public int Number { get; set; }
        public string Label { get; set; }
    }
}
