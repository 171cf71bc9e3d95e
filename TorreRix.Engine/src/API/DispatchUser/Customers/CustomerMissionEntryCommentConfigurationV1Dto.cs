/*
 * Holds one numbered, labelled comment slot for mission entry.
 */
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerMissionEntryCommentConfigurationV1Dto : IDispatchApiDto
    {
        public int Number { get; set; }
        public string Label { get; set; }
    }
}
