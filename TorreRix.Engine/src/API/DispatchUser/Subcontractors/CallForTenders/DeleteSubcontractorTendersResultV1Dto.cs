namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    using System.Collections.Generic;

    public class DeleteSubcontractorTendersResultV1Dto : IDispatchApiDto
    {
        /*
         * Even thought this dto is to be used only when some
         * subcontractor tenders can't be deleted, we still return a list of
         * 'NotDeletedTender' instead of an 'Empty' Dto as it does not make
         * sense to return one when the only success case is an HTTP 200.
         */
        public List<NotDeletedTender> NotDeletedTenders { get; set; }

        public class NotDeletedTender : IDispatchApiDto
        {
            /// <summary>
            /// Kept as a string, while the delete command takes Guid ids.
            /// </summary>
            public string TenderId { get; set; }

            public NotDeletedTenderReason Reason { get; set; }
        }

        /// <summary>
        /// Unknown is the default value, so an unset reason reads as Unknown.
        /// </summary>
        public enum NotDeletedTenderReason
        {
            Unknown,

            NotFound,
        }
    }
}
