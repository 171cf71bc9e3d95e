namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Mode d'affichage du planificateur
  /// </summary>
  public enum SchedulerDisplayEnum
  {
    /// <summary>
    /// DayView is 0 and is the default display mode.
    /// </summary>
    DayView,
    MonthView,
    WeekView,
    WorkWeekView,
  }
}
