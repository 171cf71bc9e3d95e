using TorreRix.Engine.Enums;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels.Calendar
{
    /// <summary>
    /// Represent a week.
    /// </summary>
    public partial class WeekViewModel : ViewModelBase
    {
        /// <summary>
        /// The number of the week in the year.
        /// </summary>
        int _weekNumber;

        /// <summary>
        /// Gets or sets WeekNumber
        /// </summary>
        public int WeekNumber
        {
            get { return _weekNumber; }
            set { _weekNumber = value; }
        }

        /// <summary>
        /// A short label to appear in the view.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string Label
        {
            get
            {
                WorkflowContext currentWelcomeModel = CreateWorkflowContext();
                // The format text is the translated word followed by placeholders {1} to {3}, so
                // the translation passed as argument {0} is not placed; a translation containing
                // braces would break the format. The begin and end dates both use the full date
                // format.
                return String.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("locWeek", currentWelcomeModel) + " {1} : {2} - {3}", EmbeddedLocalization.GetTranslation("locWeek", currentWelcomeModel), WeekNumber, BeginDateTime.FormatInvariant(DateTimeTools.FullDateFormat), EndDateTime.FormatInvariant(DateTimeTools.FullDateFormat));
            }
        }

        /// <summary>
        /// A short label to appear in the view.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string ShortLabel
        {
            get
            {
                WorkflowContext currentWelcomeModel = CreateWorkflowContext();
                // Same composition as Label: only the week number fills placeholder {1}, and
                // braces in the translation would make String.Format throw.
                return String.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("locWeek", currentWelcomeModel) + " {1}", EmbeddedLocalization.GetTranslation("locWeek", currentWelcomeModel), WeekNumber);
            }
        }

        /// <summary>
        /// Short header.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal List<string> ShortHeader
        {
            get
            {
                WorkflowContext currentWelcomeModel = CreateWorkflowContext();
                // Day names are listed Monday first, matching the order of AllDays so headers line
                // up with day columns.
                return new List<string>
                {
                    DateTimeTools.GetDayName(JourEnum.Lundi, currentWelcomeModel),
                    DateTimeTools.GetDayName(JourEnum.Mardi, currentWelcomeModel),
                    DateTimeTools.GetDayName(JourEnum.Mercredi, currentWelcomeModel),
                    DateTimeTools.GetDayName(JourEnum.Jeudi, currentWelcomeModel),
                    DateTimeTools.GetDayName(JourEnum.Vendredi, currentWelcomeModel),
                    DateTimeTools.GetDayName(JourEnum.Samedi, currentWelcomeModel),
                    DateTimeTools.GetDayName(JourEnum.Dimanche, currentWelcomeModel)
                };
            }
        }

        /// <summary>
        /// Header.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal List<string> Header
        {
            get
            {
                WorkflowContext currentWelcomeModel = CreateWorkflowContext();
                // Short day names in the same Monday-to-Sunday order as ShortHeader and AllDays.
                return new List<string>
                {
                    DateTimeTools.GetShortDayName(JourEnum.Lundi, currentWelcomeModel),
                    DateTimeTools.GetShortDayName(JourEnum.Mardi, currentWelcomeModel),
                    DateTimeTools.GetShortDayName(JourEnum.Mercredi, currentWelcomeModel),
                    DateTimeTools.GetShortDayName(JourEnum.Jeudi, currentWelcomeModel),
                    DateTimeTools.GetShortDayName(JourEnum.Vendredi, currentWelcomeModel),
                    DateTimeTools.GetShortDayName(JourEnum.Samedi, currentWelcomeModel),
                    DateTimeTools.GetShortDayName(JourEnum.Dimanche, currentWelcomeModel)
                };
            }
        }

        /// <summary>
        /// Construct a new <see cref="WeekViewModel"/>.
        /// </summary>
        public WeekViewModel() : base()
        {
            // Days starts empty, so BeginDateTime and EndDateTime throw until at least one day is
            // added, because they call First().
            Days = new List<DayViewModel>();
        }

        /// <summary>
        /// Return all the days of the week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal List<DayViewModel> AllDays
        {
            get
            {
                // Always returns seven entries in Monday-to-Sunday order; a weekday missing from
                // Days appears as a null slot rather than being skipped, keeping column positions
                // fixed.
                List<DayViewModel> weekDays = new List<DayViewModel>();
                weekDays.Add(Monday);
                weekDays.Add(Tuesday);
                weekDays.Add(Wednesday);
                weekDays.Add(Thursday);
                weekDays.Add(Friday);
                weekDays.Add(Saturday);
                weekDays.Add(Sunday);

                return weekDays;
            }
        }

        /// <summary>
        /// Gets or sets Days
        /// </summary>
        public List<DayViewModel> Days
        {
            get
            {
                return _days;
            }
            set
            {
                _days = value;
            }
        }
        List<DayViewModel> _days;

        /// <summary>
        /// Get Monday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Monday
        {
            get
            {
                // Returns null when Days has no Monday; if several days share the weekday, only
                // the first is used.
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Lundi);
            }
        }

        /// <summary>
        /// Get Tuesday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Tuesday
        {
            get
            {
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Mardi);
            }
        }

        /// <summary>
        /// Get Wednesday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Wednesday
        {
            get
            {
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Mercredi);
            }
        }

        /// <summary>
        /// Get Thursday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Thursday
        {
            get
            {
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Jeudi);
            }
        }

        /// <summary>
        /// Get Friday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Friday
        {
            get
            {
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Vendredi);
            }
        }

        /// <summary>
        /// Get Saturday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Saturday
        {
            get
            {
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Samedi);
            }
        }

        /// <summary>
        /// Get Sunday (if any).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DayViewModel Sunday
        {
            get
            {
                return Days.SafeFirstOrDefault(day => day.DayOfTheWeek == JourEnum.Dimanche);
            }
        }

        /// <summary>
        /// Gets the first day of the week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DateTime BeginDateTime
        {
            get
            {
                // Only the first entry of Days is used: the week is rebuilt from that date, so the
                // order and content of the other entries do not affect the bounds. Time of day is
                // dropped, giving midnight.
                return Tools.DateTimeTools.GetDaysOfTheWeek(Days.First().DateTime).First().Date;
            }
        }

        /// <summary>
        /// Gets the label corresponding to the first day of the week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string FormatedBeginDateTime
        {
            get
            {
                return BeginDateTime.FormatInvariant(DateTimeTools.FullDateAndTimeFormat);
            }
        }

        /// <summary>
        /// Gets the end of the week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal DateTime EndDateTime
        {
            get
            {
                // The last day returned for the first entry's week is taken as the week's end.
                DateTime dateTime = Tools.DateTimeTools.GetDaysOfTheWeek(Days.First().DateTime).Last();
                // Pinned to 23:59:59 so the end covers the whole last day; sub-second parts are
                // zero, so a time like 23:59:59.5 falls after it.
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59);
            }
        }

        /// <summary>
        /// Gets the label corresponding to the last day of the week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string FormatedLocalEndDateTime
        {
            get
            {
                // Uses the context's culture, unlike FormatedEndDateTime which formats
                // invariantly.
                return EndDateTime.FormatLocal(DateTimeTools.FullDateAndTimeFormat, CreateWorkflowContext());
            }
        }

        /// <summary>
        /// Gets the label corresponding to the last day of the week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string FormatedEndDateTime
        {
            get
            {
                return EndDateTime.FormatInvariant(DateTimeTools.FullDateAndTimeFormat);
            }
        }

        /// <summary>
        /// Gets the previous week if any.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal WeekViewModel PreviousWeek
        {
            get
            {
                WorkflowContext currentWelcomeModel = CreateWorkflowContext();
                // One hour before midnight of the first day lands on the previous day, inside the
                // previous week, e.g. Monday 00:00 gives Sunday 23:00.
                var previousDateTime = BeginDateTime.AddHours(-1);
                var weekViewModel = new WeekViewModel(previousDateTime.GetWeekOfYearInContext(EmbeddedLocalization.GetCurrentCultureInfo(currentWelcomeModel), currentWelcomeModel), Tools.DateTimeTools.GetDaysOfTheWeek(previousDateTime), currentWelcomeModel);
                // The new week takes its flags from this one so navigation keeps the same view
                // settings.
                ViewModelBase.SetViewModelFlags(currentWelcomeModel, weekViewModel, this);
                return weekViewModel;
            }
        }

        /// <summary>
        /// Gets the next week.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal WeekViewModel NextWeek
        {
            get
            {
                WorkflowContext currentWelcomeModel = CreateWorkflowContext();
                // One hour after 23:59:59 on the last day falls at 00:59:59 the next day, inside
                // the following week.
                var nextDateTime = EndDateTime.AddHours(1);
                var weekViewModel = new WeekViewModel(nextDateTime.GetWeekOfYearInContext(EmbeddedLocalization.GetCurrentCultureInfo(currentWelcomeModel),  currentWelcomeModel), Tools.DateTimeTools.GetDaysOfTheWeek(nextDateTime), currentWelcomeModel);
                ViewModelBase.SetViewModelFlags(currentWelcomeModel, weekViewModel, this);
                return weekViewModel;
            }
        }
    }
}
