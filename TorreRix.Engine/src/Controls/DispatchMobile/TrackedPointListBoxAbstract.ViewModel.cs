using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class TrackedPointListBoxAbstract
    {
        /// <summary>
        /// Transports and tracked points in one list, by reference date (transports first on the
        /// same date).
        /// </summary>
        internal static WorkflowResponse<List<WayPointAndMissionViewModel>> MergeAndSortDisplay(List<TransportListBoxAbstract.ViewModel> transports, List<ViewModel> trackedPoints)
        {
            var merged = new List<WayPointAndMissionViewModel>();
            merged.AddRange(transports ?? new List<TransportListBoxAbstract.ViewModel>());
            merged.AddRange(trackedPoints ?? new List<ViewModel>());

            return new WorkflowResponse<List<WayPointAndMissionViewModel>>
            {
                Succeeded = true,
                Data = merged.OrderBy(item => item.RefDate).ToList()
            };
        }

        /// <summary>
        /// One line of the list: a tracked point, or several tracked points of one address
        /// grouped under the first.
        /// </summary>
        public sealed class ViewModel : WayPointSummaryViewModel
        {
            internal ViewModel(List<WayPoint> linkedWaypoints, WayPoint wayPoint, WorkflowContext workflowContext)
                : base(linkedWaypoints, wayPoint, workflowContext)
            {
            }
        }
    }
}
