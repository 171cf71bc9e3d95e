using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class RoundChoicerAbstract
    {
        /// <summary>
        /// The chosen dates become the round filter (FiltreIdTournee): the round ids of the listed
        /// tracked points of the same regular order (or round code) planned on a chosen date. A
        /// mandatory control with no date chosen shows an error dialog unless input validity is off.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            List<RoundDateViewModel> dates = viewModels == null ? new List<RoundDateViewModel>() : viewModels.OfType<RoundDateViewModel>().ToList();
            if (ComputedMandatory && dates.Count == 0 && !workflowContext.DisableInputValidity)
            {
                return Actions.ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("ControlMandatory", workflowContext), EmbeddedLocalization.GetTranslation("round", workflowContext)));
            }

            var options = new TrackingFilters.TrackingOptions();
            options.SetFilter(Etat);
            options.SetFilter(FiltrerSuivantContexte);
            var wayPointsResponse = TrackingFilters.FetchWayPoints(workflowContext, options);
            if (!wayPointsResponse.Succeeded)
            {
                return wayPointsResponse;
            }

            List<int> roundIds = wayPointsResponse.Data
                .Where(wayPoint => wayPoint.Identity != null && dates.Any(date => IsOfDate(wayPoint, date)))
                .Select(wayPoint => wayPoint.Identity.RoundId)
                .Distinct()
                .ToList();
            workflowContext.GetCurrentFrame().SetList(ElementMetierEnum.FiltreIdTournee, roundIds);

            return new WorkflowResponse { Succeeded = true };
        }

        private static bool IsOfDate(WayPoint wayPoint, RoundDateViewModel date)
        {
            if (wayPoint.ScheduledUtcDate != date.UtcDate || date.ViewModel == null)
                return false;

            return date.ViewModel.Round != null
                ? wayPoint.Identity.MutualizedRegularOrderCode == date.ViewModel.Round
                : wayPoint.Identity.RegularOrderId == date.ViewModel.RegularOrderId;
        }
    }
}
