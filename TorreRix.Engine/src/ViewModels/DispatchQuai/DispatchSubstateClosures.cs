using System.Globalization;
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels.DispatchQuai
{
    /// <summary>
    /// Texts of dock transports.
    /// </summary>
    internal static class DispatchSubstateClosures
    {
        /// <summary>
        /// "BEFORE/AT/AFTER date" of the delivery point's planned date (translated condition, date
        /// in the full date and time format).
        /// </summary>
        internal static string GetFormattedDeliveryDate(DispatchPoint point, WorkflowContext workflowContext)
        {
            var condition = point.PlannedActionDateCondition == DispatchPoint.DateConditionEnum.Before ? "BEFORE"
                : point.PlannedActionDateCondition == DispatchPoint.DateConditionEnum.After ? "AFTER" : "AT";
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", EmbeddedLocalization.GetTranslation(condition, workflowContext),
                point.PlannedActionDate.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo));
        }
    }
}
