/*
 * Ties a tender to an optional communication event, with a flag for whether communication was
 * requested.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorTenderCommV1DtoLite : IDispatchApiDto
    {
        public string TenderId { get; set; }

        public int? CommEventId { get; set; }

        public bool IsCommunicationRequested { get; set; }
    }
}
