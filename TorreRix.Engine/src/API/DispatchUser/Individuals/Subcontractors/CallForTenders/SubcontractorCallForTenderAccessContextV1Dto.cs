/*
 * Tells whether a subcontractor may access a call for tender; when not, an error code and message
 * say why.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderAccessContextV1Dto : IDispatchApiDto
    {
        public bool IsAccessAllowed { get; set; }
        public string AccessNotAllowedErrorCode { get; set; }
        public string AccessNotAllowedErrorMessage { get; set; }
    }
}
