/*
 * Identifies a subcontractor by numeric Id, Code and Label, with no other fields.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors
{
    public class SubcontractorSummaryV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Label { get; set; }
    }
}
