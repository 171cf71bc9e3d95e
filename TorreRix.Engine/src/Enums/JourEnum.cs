namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Jours de la semaine
  /// </summary>
  public enum JourEnum
  {
    /// <summary>
    /// Monday is 1 through Saturday 6 and Sunday is 0, matching the numbering of System.DayOfWeek.
    /// </summary>
    Lundi = 1,
    Mardi,
    Mercredi,
    Jeudi,
    Vendredi,
    Samedi,
    /// <summary>
    /// Sunday is given 0 explicitly even though it is listed last.
    /// </summary>
    Dimanche = 0,
  }
}
