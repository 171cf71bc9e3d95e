/*
 * View models for autocomplete entries and for a calendar built from a year or a single month. A
 * CalendarViewModel creates one MonthViewModel per month and splits each month's days into
 * WeekViewModel groups, then flags them through SetViewModelsFlags. Day and month models keep only
 * plain numbers for serialization. Their date, label and neighbour-month properties are rebuilt on
 * each read and are skipped by JSON and XML serialization. Those getters that need one take a
 * fresh workflow context from CreateWorkflowContext.
 */
namespace TorreRix.Engine.ViewModels
{
  using System.Collections.Generic;
  using Core;
  using Enums;
  using Newtonsoft.Json;
  using System;
  using System.Linq;
  using System.Xml.Serialization;
  using Tools;
  using ExtensionMethods;
  using System.Globalization;
  using Interfaces.Controls;

  public sealed class AutocompleteViewModel : ViewModelBase, IAutocompleteItem
  {
    public AutocompleteViewModel(string value = null, string text = null, string suggestion = null)
    {
      // Each property is picked by ParsingTools.FirstNonBlank from the same three arguments, each
      // with its own priority. Value prefers value, Text prefers text, and SuggestionLabel prefers
      // suggestion, falling back to the other two in the listed order.
      Value = ParsingTools.FirstNonBlank(new[] { value, text, suggestion });
      Text = ParsingTools.FirstNonBlank(new[] { text, suggestion, value });
      SuggestionLabel = ParsingTools.FirstNonBlank(new[] { suggestion, text, value });
    }

    public override string ToString()
    {
      // Prefers the display label, then Text, then Value, and finally the base type's text, so a
      // list control still shows something when every field is blank.
      return ParsingTools.FirstNonBlank(new[] { SuggestionLabel, Text, Value, base.ToString() });
    }

    public string Value { get; set; }
    public string Text { get; set; }
    public string SuggestionLabel { get; set; }

    [JsonIgnore]
    [XmlIgnore]
    internal object Object { get; set; }
  }
}

namespace TorreRix.Engine.ViewModels.Calendar
{
  using System.Collections.Generic;
  using Core;
  using Enums;
  using Newtonsoft.Json;
  using System;
  using System.Linq;
  using System.Xml.Serialization;
  using Tools;
  using ExtensionMethods;
  using System.Globalization;

  public class CalendarViewModel : ViewModelBase
  {
    public CalendarViewModel()
    {
      Weeks = new List<WeekViewModel>();
      Months = new List<MonthViewModel>();
    }

    public CalendarViewModel(int year, WorkflowContext workflowContext) : base(workflowContext)
    {
      var culture = EmbeddedLocalization.GetCurrentCultureInfo(workflowContext);
      Weeks = new List<WeekViewModel>();
      Months = new List<MonthViewModel>();

      // Months are added in order, January to December, so Months.First and Months.Last are
      // January and December, the bounds used by PreviousMonth and NextMonth.
      for (var i = 1; i <= 12; i++)
      {
        FillFromMonth(year, i, culture, workflowContext);
      }

      SetViewModelsFlags(workflowContext, Weeks, this);
    }

    public CalendarViewModel(int year, int month, WorkflowContext workflowContext) : base(workflowContext)
    {
      var culture = EmbeddedLocalization.GetCurrentCultureInfo(workflowContext);
      Weeks = new List<WeekViewModel>();
      Months = new List<MonthViewModel>();
      FillFromMonth(year, month, culture, workflowContext);
      SetViewModelsFlags(workflowContext, Weeks, this);
    }

    /// <summary>
    /// Appends one month and its weeks. Weeks are grouped inside a single month, so a week that
    /// crosses a month boundary yields two WeekViewModel entries with the same key, one holding
    /// each month's days.
    /// </summary>
    private void FillFromMonth(int year, int month, CultureInfo culture, WorkflowContext workflowContext)
    {
      Months.Add(new MonthViewModel(year, month, workflowContext));

      var daysInMonth = DateTime.DaysInMonth(year, month);
      var days = new List<DateTime>();
      for (var i = 1; i <= daysInMonth; i++)
      {
        days.Add(new DateTime(year, month, i));
      }

      // LINQ GroupBy keeps keys in order of first appearance, so weeks are added in date order
      // within the month.
      foreach (var grouped in days.GroupBy(day => day.GetWeekOfYearInContext(culture, workflowContext)))
      {
        Weeks.Add(new WeekViewModel(grouped.Key, grouped, workflowContext));
      }
    }

    public List<WeekViewModel> Weeks { get; set; }

    public List<MonthViewModel> Months { get; set; }

    [JsonIgnore]
    [XmlIgnore]
    internal MonthViewModel PreviousMonth
    {
      get
      {
        // An instance made by the parameterless constructor has an empty Months list and gets null
        // here.
        if (Months.IsCollectionNullOrEmpty())
        {
          return null;
        }

        var workflowContext = CreateWorkflowContext();
        // For a calendar of year 2024, the first month is January 2024, so this yields December
        // 2023.
        var date = this.Months.First().BeginDateTime.AddMonths(-1);
        var month = new MonthViewModel(date.Year, date.Month, workflowContext);
        ViewModelBase.SetViewModelFlags(workflowContext, month, this);
        return month;
      }
    }

    [JsonIgnore]
    [XmlIgnore]
    internal MonthViewModel NextMonth
    {
      get
      {
        if (Months.IsCollectionNullOrEmpty())
        {
          return null;
        }

        var workflowContext = CreateWorkflowContext();
        // For a single-month calendar of December 2024, this yields January 2025. Each read builds
        // a new instance.
        var date = this.Months.Last().BeginDateTime.AddMonths(1);
        var month = new MonthViewModel(date.Year, date.Month, workflowContext);
        ViewModelBase.SetViewModelFlags(workflowContext, month, this);
        return month;
      }
    }
  }

  public class DayViewModel : ViewModelBase
  {
    public int Year { get; set; }
    public int MonthNumber { get; set; }
    public int DayOfTheYear { get; set; }
    public int DayOfTheMonth { get; set; }
    public JourEnum DayOfTheWeek { get; set; }

    public DayViewModel(DateTime date, WorkflowContext workflowContext) : base(workflowContext)
    {
      MonthNumber = date.Month;
      // The cast keeps the numeric DayOfWeek value, where Sunday is 0 and Saturday is 6.
      DayOfTheWeek = (JourEnum)date.DayOfWeek;
      DayOfTheMonth = date.Day;
      DayOfTheYear = date.DayOfYear;
      Year = date.Year;
    }

    [JsonIgnore]
    [XmlIgnore]
    internal string ShortLabel
    {
      get
      {
        var workflowContext = CreateWorkflowContext();
        return DateTimeTools.GetDayName(this.DayOfTheWeek, workflowContext);
      }
    }

    [JsonIgnore]
    [XmlIgnore]
    internal string Label
    {
      get
      {
        var workflowContext = CreateWorkflowContext();
        return DateTimeTools.GetShortDayName(this.DayOfTheWeek, workflowContext);
      }
    }

    [JsonIgnore]
    [XmlIgnore]
    internal MonthViewModel Month
    {
      get
      {
        var workflowContext = CreateWorkflowContext();

        // A new instance on each read, so changes to it are not kept by this day.
        var monthViewModel = new MonthViewModel(Year, MonthNumber, workflowContext);
        SetViewModelFlags(workflowContext, monthViewModel, this);
        return monthViewModel;
      }
    }

    [JsonIgnore]
    [XmlIgnore]
    internal FlowBoolean IsLeapYear => DateTime.IsLeapYear(Year);

    [JsonIgnore]
    [XmlIgnore]
    internal DateTime DateTime => new DateTime(Year, MonthNumber, DayOfTheMonth);

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedLocalDateAndTime => DateTime.FormatLocal(DateTimeTools.FullDateAndTimeFormat, CreateWorkflowContext());

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedDateAndTime => DateTime.FormatInvariant(DateTimeTools.FullDateAndTimeFormat);

    [JsonIgnore]
    [XmlIgnore]
    internal FlowBoolean IsToday => DateTime == DateTimeTools.GetToday(CreateWorkflowContext()).Date;
  }

  public class MonthViewModel : ViewModelBase
  {
    public int Month { get; set; }
    public int Year { get; set; }

    public MonthViewModel(int year, int month, WorkflowContext workflowContext) : base(workflowContext)
    {
      Year = year;
      Month = month;
    }

    [JsonIgnore]
    [XmlIgnore]
    internal string Label
    {
      get
      {
        var workflowContext = CreateWorkflowContext();
        // The month number (1 to 12) gives its translated month name.
        return DateTimeTools.GetMonthNameByIndex(this.Month, workflowContext);
      }
    }

    [JsonIgnore]
    [XmlIgnore]
    internal FlowBoolean IsLeapYear => DateTime.IsLeapYear(Year);

    [JsonIgnore]
    [XmlIgnore]
    internal int DaysInMonth => DateTime.DaysInMonth(Year, Month);

    /// <summary>
    /// Throws ArgumentOutOfRangeException if Month was set outside 1 to 12.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    internal DateTime BeginDateTime => new DateTime(Year, Month, 1);

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedBeginDateTime => BeginDateTime.FormatInvariant(DateTimeTools.FullDateAndTimeFormat);

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedLocalBeginDateTime => BeginDateTime.FormatLocal(DateTimeTools.FullDateAndTimeFormat, CreateWorkflowContext());

    [JsonIgnore]
    [XmlIgnore]
    internal DateTime FirstMondayDateTime
    {
      get
      {
        var date = BeginDateTime;

        // Walks forward from the 1st, taking at most six steps. September 2024 starts on a Sunday,
        // so this gives September 2. A month that starts on a Monday returns its 1st.
        while (date.DayOfWeek != System.DayOfWeek.Monday)
        {
          date = date.AddDays(1);
        }

        return date;
      }
    }

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedFirstMondayDateTime => FirstMondayDateTime.FormatInvariant(DateTimeTools.FullDateAndTimeFormat);

    [JsonIgnore]
    [XmlIgnore]
    internal DateTime EndDateTime => new DateTime(Year, Month, DaysInMonth, 23, 59, 59, 999);

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedLocalEndDateTime => EndDateTime.FormatLocal(DateTimeTools.FullDateAndTimeFormat, CreateWorkflowContext());

    [JsonIgnore]
    [XmlIgnore]
    internal string FormatedEndDateTime => EndDateTime.FormatInvariant(DateTimeTools.FullDateAndTimeFormat);
  }
}
