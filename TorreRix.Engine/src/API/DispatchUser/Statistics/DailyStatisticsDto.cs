/*
 * Aggregates one day's transport figures, giving a count and a tax-exclusive total amount for each
 * of three states: in mission, in quotation and in validated quotation.
 */
using TorreRix.Engine.API.DispatchUser.Statistics;
using System;

namespace TorreRix.Engine.API.DispatchUser.Statistics
{
    public class DailyStatisticsDto : IDispatchApiDto
    {
        public DateTime Date { get; set; }
        public int InMissionTransportCount { get; set; }
        public int InQuotationTransportCount { get; set; }
        public int InValidatedQuotationTransportCount { get; set; }
        public decimal InMissionTransportTotalAmountWithoutTaxes { get; set; }
        public decimal InQuotationTransportTotalAmountWithoutTaxes { get; set; }
        public decimal InValidatedQuotationTransportTotalAmountWithoutTaxes { get; set; }
    }
}
