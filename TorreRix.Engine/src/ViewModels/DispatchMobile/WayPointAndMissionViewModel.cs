/*
 * Abstract base that adds a reference date to waypoint and mission view models; RefDate stays
 * DateTime.MinValue until assigned.
 */
using System;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public abstract class WayPointAndMissionViewModel : ViewModelBase
    {
        protected WayPointAndMissionViewModel()
        {
        }

        protected WayPointAndMissionViewModel(WorkflowContext workflowContext)
            : base(workflowContext)
        {
        }

        private DateTime _refDate;

        public DateTime RefDate
        {
            get { return _refDate; }
            set { _refDate = value; }
        }
    }
}
