namespace TorreRix.Engine.API.DispatchWeb.Request
{
  /// <summary>
  /// Date mode for a shuttle schedule; same names and order as ShuttleScheduleDateModeEnum.
  /// </summary>
  public enum ShuttleScheduleDateMode
  {
    DepartureDate,
    ArrivalDate,
    PreviousDate,
    NextDate,
  }
}
