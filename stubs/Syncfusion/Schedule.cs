// Stand-in of Syncfusion SfSchedule for Xamarin.Android: a calendar showing the days of its view (day, week, work
// week, month) around the date moved to, each day with the appointments of its items source. Showing an appointment
// raises AppointmentLoaded; tapping a day or an appointment raises CellTapped; a change of the days shown raises
// VisibleDatesChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Schedule.Enums;
using Java.Util;

namespace Com.Syncfusion.Schedule.Enums
{
    public enum ScheduleView
    {
        DayView,
        WeekView,
        WorkWeekView,
        MonthView
    }

    public enum MonthNavigationDirections
    {
        Horizontal,
        Vertical
    }
}

namespace Com.Syncfusion.Schedule
{
    public class ScheduleAppointment
    {
        public Calendar StartTime { get; set; }

        public Calendar EndTime { get; set; }

        public string Subject { get; set; }

        public int Color { get; set; }

        public string Notes { get; set; }
    }

    public class AppointmentStyle
    {
        public int TextColor { get; set; } = -1;
    }

    public class AppointmentLoadedEventArgs : EventArgs
    {
        public ScheduleAppointment Appointment { get; internal set; }

        public AppointmentStyle AppointmentStyle { get; internal set; }
    }

    public class CellTappedEventArgs : EventArgs
    {
        public ScheduleAppointment ScheduleAppointment { get; internal set; }

        public Calendar Calendar { get; internal set; }
    }

    public class VisibleDatesChangedEventArgs : EventArgs
    {
    }

    public class DayLabelSettings
    {
        public string TimeFormat { get; set; }
        public string DateFormat { get; set; }
        public string DayFormat { get; set; }
    }

    public class WeekLabelSettings
    {
        public string TimeFormat { get; set; }
        public string DateFormat { get; set; }
        public string DayFormat { get; set; }
    }

    public class WorkWeekLabelSettings
    {
        public string TimeFormat { get; set; }
        public string DateFormat { get; set; }
        public string DayFormat { get; set; }
    }

    public class DayViewSettings
    {
        public double WorkStartHour { get; set; } = 9;
        public double WorkEndHour { get; set; } = 18;
        public DayLabelSettings DayLabelSettings { get; set; }
    }

    public class WeekViewSettings
    {
        public double WorkStartHour { get; set; } = 9;
        public double WorkEndHour { get; set; } = 18;
        public WeekLabelSettings WeekLabelSettings { get; set; }
    }

    public class WorkWeekViewSettings
    {
        public double WorkStartHour { get; set; } = 9;
        public double WorkEndHour { get; set; } = 18;
        public WorkWeekLabelSettings WorkWeekLabelSettings { get; set; }
    }

    public class MonthViewSettings
    {
        public bool ShowAgendaView { get; set; }
        public MonthNavigationDirections MonthNavigationDirection { get; set; }
    }

    public class MonthCellStyle
    {
        public int TextSize { get; set; }
    }

    public class SfSchedule : LinearLayout
    {
        private ScheduleView scheduleView = ScheduleView.WeekView;
        private int firstDayOfWeek = 1;
        private DateTime shownDate = DateTime.Today;
        private List<DateTime> visibleDays = new List<DateTime>();
        private IEnumerable itemsSource;

        public SfSchedule(Context context)
            : base(context)
        {
            Orientation = Orientation.Vertical;
            ViewAttachedToWindow += (sender, e) => Render();
            visibleDays = ComputeVisibleDays();
        }

        public int TimeInterval { get; set; } = 60;

        public Locale Locale { get; set; }

        public DayViewSettings DayViewSettings { get; set; } = new DayViewSettings();

        public WeekViewSettings WeekViewSettings { get; set; } = new WeekViewSettings();

        public WorkWeekViewSettings WorkWeekViewSettings { get; set; } = new WorkWeekViewSettings();

        public MonthViewSettings MonthViewSettings { get; set; } = new MonthViewSettings();

        public MonthCellStyle MonthCellStyle { get; set; } = new MonthCellStyle();

        public event EventHandler<CellTappedEventArgs> CellTapped;

        public event EventHandler<AppointmentLoadedEventArgs> AppointmentLoaded;

        public event EventHandler<VisibleDatesChangedEventArgs> VisibleDatesChanged;

        public ScheduleView ScheduleView
        {
            get => scheduleView;
            set
            {
                scheduleView = value;
                Refresh();
            }
        }

        /// <summary>
        /// The first day of a week, 1 for Sunday to 7 for Saturday.
        /// </summary>
        public int FirstDayOfWeek
        {
            get => firstDayOfWeek;
            set
            {
                firstDayOfWeek = value;
                Refresh();
            }
        }

        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                Render();
            }
        }

        /// <summary>
        /// Shows the days of the view that hold this date.
        /// </summary>
        public Calendar MoveToDate
        {
            get => ToCalendar(shownDate);
            set
            {
                shownDate = ToDateTime(value).Date;
                Refresh();
            }
        }

        public IList<Calendar> VisibleDates => visibleDays.Select(ToCalendar).ToList();

        private void Refresh()
        {
            var days = ComputeVisibleDays();
            var changed = !days.SequenceEqual(visibleDays);
            visibleDays = days;
            Render();
            if (changed)
            {
                VisibleDatesChanged?.Invoke(this, new VisibleDatesChangedEventArgs());
            }
        }

        private List<DateTime> ComputeVisibleDays()
        {
            switch (scheduleView)
            {
                case ScheduleView.DayView:
                    return new List<DateTime> { shownDate };
                case ScheduleView.MonthView:
                    var first = new DateTime(shownDate.Year, shownDate.Month, 1);
                    return Enumerable.Range(0, DateTime.DaysInMonth(first.Year, first.Month)).Select(d => first.AddDays(d)).ToList();
                default:
                    var start = shownDate.AddDays(-(((int)shownDate.DayOfWeek - (firstDayOfWeek - 1) + 7) % 7));
                    var week = Enumerable.Range(0, 7).Select(d => start.AddDays(d));
                    if (scheduleView == ScheduleView.WorkWeekView)
                    {
                        week = week.Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday);
                    }
                    return week.ToList();
            }
        }

        /// <summary>
        /// One line a day shown, then a line for each of its appointments.
        /// </summary>
        private void Render()
        {
            RemoveAllViews();
            var appointments = itemsSource?.OfType<ScheduleAppointment>().ToList() ?? new List<ScheduleAppointment>();
            foreach (var day in visibleDays)
            {
                var dayLabel = new TextView(Context) { Text = day.ToString("ddd dd/MM/yyyy"), Clickable = true };
                var cell = day.AddHours(StartHour);
                dayLabel.Click += (sender, e) => CellTapped?.Invoke(this, new CellTappedEventArgs { Calendar = ToCalendar(cell) });
                AddView(dayLabel);
                foreach (var appointment in appointments.Where(a => a.StartTime != null && ToDateTime(a.StartTime).Date == day))
                {
                    var style = new AppointmentStyle();
                    AppointmentLoaded?.Invoke(this, new AppointmentLoadedEventArgs { Appointment = appointment, AppointmentStyle = style });
                    var start = ToDateTime(appointment.StartTime);
                    var end = appointment.EndTime != null ? ToDateTime(appointment.EndTime) : start;
                    var label = new TextView(Context) { Text = start.ToString("HH:mm") + "-" + end.ToString("HH:mm") + " " + appointment.Subject, Clickable = true };
                    label.SetTextColor(new Android.Graphics.Color(style.TextColor));
                    label.Click += (sender, e) => CellTapped?.Invoke(this, new CellTappedEventArgs { ScheduleAppointment = appointment, Calendar = appointment.StartTime });
                    AddView(label);
                }
            }
        }

        private double StartHour
        {
            get
            {
                switch (scheduleView)
                {
                    case ScheduleView.DayView:
                        return DayViewSettings?.WorkStartHour ?? 0;
                    case ScheduleView.WorkWeekView:
                        return WorkWeekViewSettings?.WorkStartHour ?? 0;
                    case ScheduleView.WeekView:
                        return WeekViewSettings?.WorkStartHour ?? 0;
                    default:
                        return 0;
                }
            }
        }

        private static DateTime ToDateTime(Calendar calendar)
        {
            return new DateTime(calendar.Get(CalendarField.Year), calendar.Get(CalendarField.Month) + 1, calendar.Get(CalendarField.Date),
                calendar.Get(CalendarField.HourOfDay), calendar.Get(CalendarField.Minute), calendar.Get(CalendarField.Second));
        }

        private static Calendar ToCalendar(DateTime date)
        {
            var calendar = Calendar.Instance;
            calendar.Set(date.Year, date.Month - 1, date.Day, date.Hour, date.Minute, date.Second);
            return calendar;
        }
    }
}
