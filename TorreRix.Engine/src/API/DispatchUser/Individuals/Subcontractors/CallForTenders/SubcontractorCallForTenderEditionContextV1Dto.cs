/*
 * Tells whether a subcontractor may edit a call for tender; when not, an error code and message
 * explain why.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderEditionContextV1Dto : IDispatchApiDto
    {
        public bool IsEditionAllowed { get; set; }
        public string EditionNotAllowedErrorCode { get; set; }
        public string EditionNotAllowedErrorMessage { get; set; }
    }
}
