/*
 * Extends the lite tender with its nested subcontractor and communication record, while keeping
 * the raw SubcontractorId.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorTenderV1Dto : SubcontractorTenderV1DtoLite
    {
        public SubcontractorV1DtoLite Subcontractor { get; set; }

        public SubcontractorTenderCommV1DtoLite TenderComm { get; set; }
    }
}
