namespace TorreRix.Engine.Enums.Controls
{
  /// <summary>
  /// Status des creneaux
  /// </summary>
  public enum PlanningSlotStatusEnum
  {
    /// <summary>
    /// Libre
    /// </summary>
    Libre,
    /// <summary>
    /// Partiellement plein
    /// </summary>
    PartiellementPlein,
    /// <summary>
    /// Plein
    /// </summary>
    Plein,
    /// <summary>
    /// Réservé
    /// </summary>
    Reserve,
    /// <summary>
    /// Réservable
    /// </summary>
    Reservable,
    /// <summary>
    /// Partiellement réservé
    /// </summary>
    PartiellementReserve,
    /// <summary>
    /// Non réservable
    /// </summary>
    NonReservable,
  }
}
