/*
 * Describes one numbered reference field for mission entry, with its label and whether it is
 * mandatory or must be chosen from a list.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    // See CustomerMissionEntryReferenceConfiguration.
    public class CustomerMissionEntryReferenceConfigurationV1Dto : IDispatchApiDto
    {
        public int Number { get; set; }
        public string Label { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsChoiceFromListRequired { get; set; }
    }
}
