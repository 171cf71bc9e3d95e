namespace TorreRix.Engine.Enums.DispatchWeb
{
  /// <summary>
  /// Mode de date pour la grille des ecartements lies à la navette
  /// </summary>
  public enum ShuttleScheduleDateModeEnum
  {
    /// <summary>
    /// Date de départ(departureDate)
    /// </summary>
    DepartureDate,
    /// <summary>
    /// Date d'arrivée(arrivalDate)
    /// </summary>
    ArrivalDate,
    /// <summary>
    /// Date précédente(previousDate)
    /// </summary>
    PreviousDate,
    /// <summary>
    /// Date suivante(nextDate)
    /// </summary>
    NextDate
  }
}
