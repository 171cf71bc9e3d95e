/*
 * Result of creating subcontractor tenders. It lists each tender that was not created, with its
 * tender id, subcontractor id and a reason.
 */
namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    using System.Collections.Generic;

    public class CreateSubcontractorTendersResultV1Dto : IDispatchApiDto
    {
        public List<NotCreatedTender> NotCreatedTenders { get; set; }

        public class NotCreatedTender : IDispatchApiDto
        {
            public string TenderId { get; set; }

            public int SubcontractorId { get; set; }

            public NotCreatedTenderReason Reason { get; set; }
        }

        public enum NotCreatedTenderReason
        {
            /// <summary>
            /// As the first member, Unknown is the value a Reason takes when it is never set.
            /// </summary>
            Unknown,

            AlreadyExisting,
        }
    }
}
