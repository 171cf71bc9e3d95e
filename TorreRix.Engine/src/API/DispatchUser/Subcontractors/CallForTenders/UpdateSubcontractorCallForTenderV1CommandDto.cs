namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    using System;

    /// <summary>
    /// The values here overwrite the current ones; RowVersion must match the stored version for the
    /// update to apply.
    /// </summary>
    public class UpdateSubcontractorCallForTenderV1CommandDto : IDispatchApiDto
    {
        /// <summary>
        /// The id of the entity to update.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The expected price for the mission.
        /// </summary>
        public decimal? ExpectedPrice { get; set; }

        /// <summary>
        /// Flag indicating if the ExpectedPrice is visibility for subcontractors.
        /// </summary>
        public bool IsExpectedPricePublished { get; set; }

        /// <summary>
        /// The due date and time for when the subcontractors responses are expected.
        /// </summary>
        public DateTime DueDateTimeUtc { get; set; }

        /// <summary>
        /// The concurrency token used to identify version of the entity to update
        /// </summary>
        public byte[] RowVersion { get; set; }
    }
}
