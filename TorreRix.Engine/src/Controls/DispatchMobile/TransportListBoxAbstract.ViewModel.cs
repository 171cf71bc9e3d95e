using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class TransportListBoxAbstract
    {
        /// <summary>
        /// One line of the list: a transport, or a group of transports shown as one stop.
        /// </summary>
        public sealed class ViewModel : MissionSummaryViewModel
        {
            internal ViewModel(List<Mission> linkedMissions, PointDisplayViewModel pointDisplay, ViewsModelParams viewsModelParams, WorkflowContext workflowContext)
                : base(linkedMissions, pointDisplay, viewsModelParams, workflowContext)
            {
            }

            internal ViewModel(List<Mission> linkedMissions, IMissionReference missionDisplay, ViewsModelParams viewsModelParams, WorkflowContext workflowContext)
                : base(linkedMissions, missionDisplay, viewsModelParams, workflowContext)
            {
            }
        }
    }
}
