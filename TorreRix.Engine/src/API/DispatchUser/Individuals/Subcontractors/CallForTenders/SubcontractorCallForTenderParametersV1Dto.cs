/*
 * Groups optional call-for-tender settings, each nullable, so a missing value arrives as null.
 */
using System;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderParametersV1Dto : IDispatchApiDto
    {
        public string Currency { get; set; }

        public decimal? TenderPriceInterval { get; set; }

        public TimeSpan? ResponseTime { get; set; }
    }
}
