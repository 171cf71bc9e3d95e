/*
 * Adds a call for tender's tenders and transport links to its lite fields, both lists using the
 * lite item types.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderV1Dto : SubcontractorCallForTenderV1DtoLite
    {
        public IList<SubcontractorTenderV1DtoLite> Tenders { get; set; }

        public IList<SubcontractorCallForTenderTransportLinkV1DtoLite> TransportLinks { get; set; }
    }
}
