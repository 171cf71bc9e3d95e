namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Statut de réservation d'une offre de planning
  /// </summary>
  public enum PlanningOfferReservationStatusEnum
  {
    /// <summary>
    /// NotSet is -1, so default(PlanningOfferReservationStatusEnum) is Prereserved (0), not NotSet.
    /// </summary>
    NotSet = -1,
    Prereserved,
    Reserved,
  }
}
