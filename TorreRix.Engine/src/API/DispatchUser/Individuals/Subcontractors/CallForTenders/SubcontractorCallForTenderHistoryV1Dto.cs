/*
 * Carries one history entry of a subcontractor call for tender, holding both raw foreign keys and
 * the matching nested user, subcontractor and call-for-tender objects.
 */
using TorreRix.Engine.API.DispatchUser.Users;
using System;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderHistoryV1Dto : IDispatchApiDto
    {
        public string Id { get; set; }

        public Guid? ChangeSetId { get; set; }

        public DateTime CreationDateTimeUtc { get; set; }

        public string Comment { get; set; }

        public int UserId { get; set; }

        /// <summary>
        /// Nullable, unlike UserId, so an entry can exist without a linked subcontractor.
        /// </summary>
        public int? SubcontractorId { get; set; }

        public string CallForTenderId { get; set; }

        public UserV1Dto User { get; set; }

        public SubcontractorV1DtoLite Subcontractor { get; set; }

        public SubcontractorCallForTenderV1DtoLite CallForTender { get; set; }
    }
}
