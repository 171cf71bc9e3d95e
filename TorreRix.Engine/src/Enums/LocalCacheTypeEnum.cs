namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Type de cache local
  /// </summary>
  public enum LocalCacheTypeEnum
  {
    /// <summary>
    /// NonDefini is 0 and is the default cache type.
    /// </summary>
    NonDefini,
    Missions,
    NouvellesMissions,
    ResultatModuleHoraire,
    AdressesClients,
  }
}
