/*
 * Holds one day's transport statistics copied from a DailyStatisticsDto, with a count and a
 * pre-tax total for each of the mission, quotation and validated quotation states. Nothing is
 * summed or recomputed here, so each number is exactly the DTO's value. The workflow context goes
 * to the base constructor.
 */
using System;
using TorreRix.Engine.API.DispatchUser.Statistics;
using TorreRix.Shared;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class DailyStatisticsViewModel : ViewModelBase, IViewModelConverter<DailyStatisticsViewModel>
    {
        /// <summary>
        /// Leaves the counts at 0, the amounts at 0m and Date at DateTime.MinValue.
        /// </summary>
        public DailyStatisticsViewModel()
        {
        }

        public DailyStatisticsViewModel(DailyStatisticsDto dto, WorkflowContext workflowContext) : base(workflowContext)
        {
            this.Date = dto.Date;
            this.InMissionTransportCount = dto.InMissionTransportCount;
            this.InQuotationTransportCount = dto.InQuotationTransportCount;
            this.InValidatedQuotationTransportCount = dto.InValidatedQuotationTransportCount;
            this.InMissionTransportTotalAmountWithoutTaxes = dto.InMissionTransportTotalAmountWithoutTaxes;
            this.InQuotationTransportTotalAmountWithoutTaxes = dto.InQuotationTransportTotalAmountWithoutTaxes;
            this.InValidatedQuotationTransportTotalAmountWithoutTaxes = dto.InValidatedQuotationTransportTotalAmountWithoutTaxes;
        }

        /// <summary>
        /// Counts are int while amounts are decimal, so the totals keep exact decimal values
        /// without floating-point rounding.
        /// </summary>
        public int InMissionTransportCount { get; set; }

        public int InQuotationTransportCount { get; set; }

        public int InValidatedQuotationTransportCount { get; set; }

        public decimal InMissionTransportTotalAmountWithoutTaxes { get; set; }

        public decimal InQuotationTransportTotalAmountWithoutTaxes { get; set; }

        public decimal InValidatedQuotationTransportTotalAmountWithoutTaxes { get; set; }

        public DateTime Date { get; set; }
        /// <summary>
        /// Casts the untyped object to DailyStatisticsDto, and any other type throws
        /// InvalidCastException.
        /// </summary>
        public DailyStatisticsViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new DailyStatisticsViewModel((DailyStatisticsDto)toConvert, workflowContext);
        }
    }
}
