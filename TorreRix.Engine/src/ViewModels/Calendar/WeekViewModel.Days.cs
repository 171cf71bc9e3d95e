using System;
using System.Collections.Generic;

namespace TorreRix.Engine.ViewModels.Calendar
{
    public partial class WeekViewModel
    {
        /// <summary>
        /// A week with its number in the year and one DayViewModel per given date, in the given order.
        /// </summary>
        internal WeekViewModel(int weekNumber, IEnumerable<DateTime> days, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            WeekNumber = weekNumber;
            Days = new List<DayViewModel>();
            foreach (var day in days)
                Days.Add(new DayViewModel(day, workflowContext));
        }
    }
}
