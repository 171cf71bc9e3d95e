using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class TrackedPointListBoxAbstract
    {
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
