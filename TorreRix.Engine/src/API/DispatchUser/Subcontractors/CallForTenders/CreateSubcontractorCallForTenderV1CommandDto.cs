/*
 * Command payload creating a subcontractor call for tender for one transport, due at a UTC date
 * and time.
 */
using TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders;
using System;

namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    public class CreateSubcontractorCallForTenderV1CommandDto : IDispatchApiDto
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable, so the expected price may be left unset.
        /// </summary>
        public decimal? ExpectedPrice { get; set; }
        public bool IsExpectedPricePublished { get; set; }
        public int TransportId { get; set; }
        public DateTime DueDateTimeUtc { get; set; }
    }
}
