/*
 * Describes one numbered, labelled reference slot, with flags for being mandatory and for
 * requiring a list choice.
 */
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryReferenceConfigurationV1Dto : IDispatchApiDto
    {
        public int Number { get; set; }
        public string Label { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsChoiceFromListRequired { get; set; }
    }
}
