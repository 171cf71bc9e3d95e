namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Fournisseur de cartographie
  /// </summary>
  public enum FournisseurCartoEnum
  {
    /// <summary>
    /// Systeme is 0 and is the default map provider.
    /// </summary>
    Systeme,
    DrarenoMaps,
  }
}
