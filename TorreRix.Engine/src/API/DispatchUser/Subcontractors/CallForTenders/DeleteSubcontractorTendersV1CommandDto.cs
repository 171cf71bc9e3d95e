/*
 * Command that names a call for tender by string id and the Guid ids of the subcontractor tenders
 * to delete from it.
 */
namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    using System;
    using System.Collections.Generic;

    public class DeleteSubcontractorTendersV1CommandDto : IDispatchApiDto
    {
        public string CallForTenderId { get; set; }

        public List<Guid> SubcontractorTenderIds { get; set; }
    }
}
