/*
 * Links a call for tender to a transport by keys only, with no nested objects.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderTransportLinkV1DtoLite : IDispatchApiDto
    {
        public string CallForTenderId { get; set; }

        public int TransportId { get; set; }
    }
}
