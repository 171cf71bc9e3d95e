namespace TorreRix.Engine.Enums.Controls
{
  /// <summary>
  /// Provenance du planning
  /// </summary>
  public enum SourcePlanningEnum
  {
    /// <summary>
    /// Maquette csv
    /// </summary>
    Csv,
    /// <summary>
    /// Offres planning rendez-vous
    /// </summary>
    OffresPlanningRendezVous,
    /// <summary>
    /// Offres et reservations planning rendez-vous
    /// </summary>
    OffresEtReservationsPlanningRendezVous
  }
}
