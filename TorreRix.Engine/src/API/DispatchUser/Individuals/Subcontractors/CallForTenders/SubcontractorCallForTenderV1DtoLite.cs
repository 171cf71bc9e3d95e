/*
 * Core fields of a call for tender, reused by the fuller variant; expected price and due date are
 * nullable and may be absent.
 */
using System;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderV1DtoLite : IDispatchApiDto
    {
        public string Id { get; set; }

        public string Code { get; set; }

        public decimal? ExpectedPrice { get; set; }

        public bool IsExpectedPricePublished { get; set; }

        public DateTime? DueDateTimeUtc { get; set; }
    }
}
