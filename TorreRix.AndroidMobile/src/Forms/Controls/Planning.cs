/*
 * Shows planning slots in a Syncfusion SfSchedule inside a vertical LinearLayout, and turns taps
 * and visible-date changes into workflow calls. Attach builds the layout on the UI thread, creates
 * the scheduler and then runs UpdateAndRefresh. UpdateAndRefresh loads the slot data into
 * calendarData, applies the display mode and converts each slot into a ScheduleAppointment. Each
 * appointment carries its slot Id in Notes, and the tap and appointment-loaded handlers parse that
 * Id back to build a click parameter or find the slot. Dettach unhooks the handlers and disposes
 * the scheduler.
 */
namespace TorreRix.AndroidMobile.Forms.Controls
{
    #region uses

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Android.Content;
    using Android.Graphics.Drawables;
    using Android.Views;
    using Android.Widget;
    using TorreRix.AndroidMobile.Layout;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Tools;
    using TorreRix.Engine.Controls;
    using TorreRix.Engine.ExtensionMethods;
    using TorreRix.Engine.Enums;
    using TorreRix.Engine.ViewModels;
    using Java.Util;
    using View = Android.Views.View;
    using ViewGroup = Android.Views.ViewGroup;
    using Com.Syncfusion.Schedule;
    using Com.Syncfusion.Schedule.Enums;

    #endregion uses

    /// <summary>
    /// XmlRoot maps the class to a Planning root element with an empty namespace when XmlSerializer
    /// reads or writes it.
    /// </summary>
    [XmlRoot("Planning", Namespace = "", IsNullable = false)]
    public class Planning : PlanningAbstract
    {
        #region fields

        /// <summary>
        /// The scheduler view. CreateControl creates it, the setup methods and handlers read and
        /// write it, and Dettach disposes it, which is why Dettach checks it for null first.
        /// </summary>
        [XmlIgnore]
        private SfSchedule control;

        /// <summary>
        /// Text size for month cells, computed once per instance as the int truncation of
        /// PixelToSp(9).
        /// </summary>
        [XmlIgnore]
        private readonly int viewSize = (int)MathAndUnitTools.PixelToSp(9);

        /// <summary>
        /// Local-time bounds converted from FromUtcDateTime and ToUtcDateTime, recomputed on every
        /// UpdateAndRefresh.
        /// </summary>
        [XmlIgnore]
        private Calendar minDate;

        [XmlIgnore]
        private Calendar maxDate;

        /// <summary>
        /// Vertical container that fills its parent; the scheduler is added to it, and it is added
        /// to the parent at the end of Attach.
        /// </summary>
        [XmlIgnore]
        private LinearLayout mainView;

        /// <summary>
        /// Last result of GetDataToDisplay. CreateAppointments builds appointments from it and
        /// HandleAppointmentAppearance looks slots up in it by Id, so it must be set before the
        /// scheduler receives ItemsSource.
        /// </summary>
        [XmlIgnore]
        private WorkflowResponse<List<PlanningSlotViewModel>> calendarData;

        #endregion fields

        #region properties

        /// <summary>
        /// Exposes the scheduler rather than mainView as the root control; it is null until Attach
        /// has created it.
        /// </summary>
        [XmlIgnore]
        public override object RootControl => this.control;

        #endregion properties

        #region methods

        /// <summary>
        /// If RunOnUiThread itself fails, that failure is returned. Otherwise toReturn is returned,
        /// which stays a success unless CreateControl or UpdateAndRefresh fails inside the lambda.
        /// </summary>
        public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
        {
            // Attach
            IWorkflowResponse finalWorkflowResponse;
            var attachedToControl = parameters.ParentSystemDependentControl;

            // Only a DispatchLinearLayout parent is accepted; anything else, null included, throws
            // instead of returning a failed response.
            if (!(attachedToControl is DispatchLinearLayout parentView))
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            // Done before the UI work below, which includes the first UpdateAndRefresh.
            base.SetStartAndEndDates(parameters);

            IWorkflowResponse toReturn = new WorkflowResponse(true);

            finalWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    this.mainView = new LinearLayout(parentView.Context)
                    {
                        LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
                        Orientation = Orientation.Vertical,
                    };

                    // create control
                    IWorkflowResponse res;

                    // The scheduler must exist before UpdateAndRefresh, because that method sets
                    // its view mode and ItemsSource.
                    res = this.CreateControl(parentView.Context);

                    if (!res.Succeeded)
                    {
                        // A failure is kept in toReturn and the rest of the lambda is skipped, so
                        // no handlers are hooked and nothing is added to the parent.
                        toReturn = res;
                        return;
                    }

                    // UpdateAndRefresh
                    res = this.UpdateAndRefresh(parameters);

                    if (!res.Succeeded)
                    {
                        toReturn = res;
                        return;
                    }

                    this.SetLayouts(parameters.ParentWorkflowControl);

                    // Handlers are hooked only after the data load, so the appearance handler can
                    // rely on calendarData having been assigned.
                    this.control.CellTapped += this.HandleCellTapped;
                    this.control.AppointmentLoaded += this.HandleAppointmentAppearance;
                    // VisibleDatesChanged is hooked only when ActionChangementJours is set;
                    // Dettach removes it in every case.
                    if (!this.ActionChangementJours.IsNullOrWhiteSpace())
                    {
                        this.control.VisibleDatesChanged += this.ControlVisibleDatesChanged;
                    }

                    // The scheduler goes into mainView first and mainView into the parent last, so
                    // the parent receives an already configured tree.
                    this.mainView.AddView(this.control);
                    parentView.AddView(this.mainView);
                },
                false);

            // A failure of the UI-thread call takes precedence over anything the lambda stored in
            // toReturn.
            if (!finalWorkflowResponse.Succeeded)
            {
                return finalWorkflowResponse;
            }

            return toReturn;
        }

        protected override void SetCalendarDateRangeColors(ICollection<DateRangeColorViewModel> list)
        {
        }

        protected override void SetDate(DateTime date)
        {
            // The DateTime is converted to a Java Calendar and applied through MoveToDate on the
            // UI thread.
            AndroidContext.Instance.RunOnUiThread(() => { this.control.MoveToDate = date.ConvertToCalendar(); }, false).EnsureSuccess(null);
        }

        /// <summary>
        /// Converts the scheduler's currently visible dates to DateTime and hands them to
        /// VisibleDatesChanged through MiscTools.RunTask, rather than running that call inside the
        /// event handler.
        /// </summary>
        private void ControlVisibleDatesChanged(object sender, VisibleDatesChangedEventArgs e)
        {
            MiscTools.RunTask(
                () => { this.VisibleDatesChanged(this.control.VisibleDates.SafeConvertAll(item => item.ConvertToDateTime())); },
                nameof(ControlVisibleDatesChanged));
        }

        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            // If control was never created, the lambda returns early. Otherwise all three handlers
            // are removed before disposal, so the scheduler keeps no references back to this
            // instance.
            AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    if (this.control == null)
                    {
                        return;
                    }

                    this.control.CellTapped -= this.HandleCellTapped;
                    this.control.AppointmentLoaded -= this.HandleAppointmentAppearance;
                    this.control.VisibleDatesChanged -= this.ControlVisibleDatesChanged;

                    FlowControl.DisposeControl(ref this.control);
                },
                false).EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// Reloads the data first and returns a failed data response unchanged. On success it
        /// reconfigures the scheduler on the UI thread and replaces ItemsSource with newly built
        /// appointments, so it can run again after Attach to refresh everything.
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(FlowControl.UpdateAndRefreshParameters parameters)
        {
            this.calendarData = this.GetDataToDisplay(parameters);

            if (!this.calendarData.Succeeded)
            {
                return this.calendarData;
            }

            var toReturn = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    this.SetMinDate(parameters);
                    this.SetMaxDate(parameters);
                    // Runs before ItemsSource is assigned and overrides the WeekView that
                    // CreateControl set.
                    this.SetSchedulerView();

                    // The parameters also serve as the workflow context for the UTC-to-local
                    // conversions.
                    this.control.ItemsSource = this.CreateAppointments(parameters);
                    this.AddDateRange();
                },
                false);
            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            return new WorkflowResponse(true);
        }

        #region private methods

        /// <summary>
        /// Builds one ScheduleAppointment per slot in calendarData, converting the UTC bounds to
        /// local time. Notes holds the slot Id as text, so Id 42 becomes "42", which the tap and
        /// appearance handlers parse back.
        /// </summary>
        private IEnumerable CreateAppointments(WorkflowContext workflowContext)
        {
            var toReturn = new List<ScheduleAppointment>();
            this.calendarData.Data.SafeForEach(
                viewModel =>
                {
                    var data = viewModel;
                    toReturn.Add(
                        new ScheduleAppointment
                        {
                            StartTime = data.FromUtc.UtcToLocal(workflowContext).ConvertToCalendar(),
                            EndTime = data.ToUtc.UtcToLocal(workflowContext).ConvertToCalendar(),
                            Subject = data.Label,
                            Color = (int)data.BackgroundColor.GetColor(),
                            Notes = viewModel.Id.ToString()
                        });
                });

            return toReturn;
        }

        private void SetSchedulerView()
        {
            // Maps TypeAffichageForce to the scheduler view and applies that view's settings; any
            // other value throws ArgumentOutOfRangeException.
            switch (this.TypeAffichageForce)
            {
                case SchedulerDisplayEnum.DayView:
                    this.control.ScheduleView = ScheduleView.DayView;
                    this.SetupDayView();
                    break;
                case SchedulerDisplayEnum.MonthView:
                    this.control.ScheduleView = ScheduleView.MonthView;
                    this.SetupMonthView();
                    break;
                case SchedulerDisplayEnum.WeekView:
                    this.control.ScheduleView = ScheduleView.WeekView;
                    this.SetupWeekView();
                    break;
                case SchedulerDisplayEnum.WorkWeekView:
                    this.control.ScheduleView = ScheduleView.WorkWeekView;
                    this.SetupWorkWeekView();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Applies the work-week label formats and the working hours taken from WorkStartHour and
        /// WorkEndHour.
        /// </summary>
        private void SetupWorkWeekView()
        {
            // WorkWeekLabelSettings
            var labelSettings = new WorkWeekLabelSettings
            {
                TimeFormat = "HH mm", DateFormat = @"dd", DayFormat = "EE"
            };

            // WorkWeekViewSettings
            var mondayWeekViewSettings = new WorkWeekViewSettings { WorkStartHour = this.WorkStartHour, WorkEndHour = this.WorkEndHour, WorkWeekLabelSettings = labelSettings };

            // The first displayed day is shifted up by one before it reaches the scheduler, so an
            // underlying value of 1 is passed as 2.
            this.control.FirstDayOfWeek = (int)this.GetFirstDisplayedDayOfTheWeek() + 1;
            this.control.WorkWeekViewSettings = mondayWeekViewSettings;
        }

        private void SetupWeekView()
        {
            // WeekLabelSettings
            var labelSettings = new WeekLabelSettings
            {
                TimeFormat = "HH:mm", DayFormat = "dd", DateFormat = "EE"
            };

            // WeekViewSettings
            var mondayWeekViewSettings = new WeekViewSettings { WorkStartHour = this.WorkStartHour, WorkEndHour = this.WorkEndHour, WeekLabelSettings = labelSettings };

            this.control.FirstDayOfWeek = (int)this.GetFirstDisplayedDayOfTheWeek() + 1;
            this.control.WeekViewSettings = mondayWeekViewSettings;
        }

        private void SetupDayView()
        {
            // DayLabelSettings
            var labelSettings = new DayLabelSettings
            {
                TimeFormat = "HH mm", DateFormat = "dd", DayFormat = "EE"
            };

            // DayViewSettings
            var mondayWeekViewSettings = new DayViewSettings { WorkStartHour = this.WorkStartHour, WorkEndHour = this.WorkEndHour, DayLabelSettings = labelSettings };

            // Unlike the week and work-week views, the day view sets no first day of the week.
            this.control.DayViewSettings = mondayWeekViewSettings;
        }

        private void SetupMonthView()
        {
            // The month view hides the agenda, navigates vertically and sizes cell text with
            // viewSize.
            var monthViewSettings = new MonthViewSettings { ShowAgendaView = false, MonthNavigationDirection = MonthNavigationDirections.Vertical, };

            var monthCellStyle = new MonthCellStyle { TextSize = this.viewSize };
            this.control.MonthCellStyle = monthCellStyle;

            this.control.MonthViewSettings = monthViewSettings;
        }

        private void SetMinDate(WorkflowContext workflowContext)
        {
            this.minDate = this.FromUtcDateTime.UtcToLocal(workflowContext).ConvertToCalendar();
        }

        private void SetMaxDate(WorkflowContext workflowContext)
        {
            this.maxDate = this.ToUtcDateTime.UtcToLocal(workflowContext).ConvertToCalendar();
        }

        private void AddDateRange()
        {
        }

        /// <summary>
        /// Creates the scheduler in week view with a French locale and TimeIntervalInMinutes slots.
        /// It returns the failure from RunOnUiThread, or else a new success.
        /// </summary>
        private IWorkflowResponse CreateControl(Context context)
        {
            IWorkflowResponse res = AndroidContext.Instance.RunOnUiThread(
                () => { this.control = new SfSchedule(context) { ScheduleView = ScheduleView.WeekView, TimeInterval = this.TimeIntervalInMinutes, Locale = Locale.French }; },
                false);

            if (!res.Succeeded)
            {
                return res;
            }

            return new WorkflowResponse(true);
        }

        #region EVENTS

        private void HandleCellTapped(object sender, CellTappedEventArgs e)
        {
            // Only taps in week and work-week views lead to a click; taps in day and month views
            // are ignored, and an unknown view throws.
            switch (this.control.ScheduleView)
            {
                case ScheduleView.WeekView:
                    this.HandleWeekViewTapped(sender, e);
                    break;
                case ScheduleView.WorkWeekView:
                    this.HandleWeekViewTapped(sender, e);
                    break;
                case ScheduleView.DayView:
                    break;
                case ScheduleView.MonthView:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void HandleWeekViewTapped(object sender, CellTappedEventArgs cellTappedEventArgs)
        {
            ClickParameter clickParameter;

            // An empty cell gives a range one interval long starting at the tapped time. With a 30
            // minute interval, a tap at 10:00 local gives 10:00 to 10:30, and both ends are
            // converted to UTC.
            if (cellTappedEventArgs.ScheduleAppointment == null)
            {
                clickParameter = new ClickParameter { FromUtc = cellTappedEventArgs.Calendar.ConvertToDateTime().ToUniversalTime(), ToUtc = cellTappedEventArgs.Calendar.ConvertToDateTime().AddMinutes(this.TimeIntervalInMinutes).ToUniversalTime() };
            }
            else
            {
                // A tapped appointment supplies its own bounds and the slot Id parsed back from
                // Notes.
                clickParameter = new ClickParameter
                {
                    FromUtc = cellTappedEventArgs.ScheduleAppointment.StartTime.ConvertToDateTime().ToUniversalTime(),
                    ToUtc = cellTappedEventArgs.ScheduleAppointment.EndTime.ConvertToDateTime().ToUniversalTime(),
                    Id = cellTappedEventArgs.ScheduleAppointment.Notes.ParseNullableInt32(false, this.CreateWorkflowContext())
                };
            }

            // DoClick runs through MiscTools.RunTask rather than directly inside the tap handler.
            MiscTools.RunTask(() => { this.DoClick(clickParameter); }, nameof(this.DoClick));
        }

        /// <summary>
        /// Sets the appointment's text color from its slot's TextColor. Appointments without Notes,
        /// or whose Id matches no slot in calendarData, keep their default style.
        /// </summary>
        private void HandleAppointmentAppearance(object sender, AppointmentLoadedEventArgs e)
        {
            if (e.Appointment == null || e.Appointment.Notes.IsNullOrWhiteSpace())
            {
                return;
            }

            var tag = e.Appointment.Notes.ParseInt32(false);

            // If several slots share an Id, the first one is used.
            var item = this.calendarData.Data.FirstOrDefault(slot => slot.Id == tag);
            if (item == null)
            {
                return;
            }

            e.AppointmentStyle.TextColor = (int)item.TextColor.GetColor();
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            // Enables or disables the whole scheduler on the UI thread.
            AndroidContext.Instance.RunOnUiThread(() => { this.control.Enabled = isEnabled; }, false).EnsureSuccess(workflowContext);
        }

        #endregion EVENTS

        #endregion private methods

        #endregion methods
    }
}
