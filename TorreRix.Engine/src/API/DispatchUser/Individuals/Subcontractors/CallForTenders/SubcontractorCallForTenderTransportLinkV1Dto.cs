/*
 * Extends the lite transport link with the full transport object, alongside its TransportId key.
 */
using TorreRix.Engine.API.DispatchUser.Transports;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderTransportLinkV1Dto : SubcontractorCallForTenderTransportLinkV1DtoLite
    {
        public TransportV1Dto Transport { get; set; }
    }
}
