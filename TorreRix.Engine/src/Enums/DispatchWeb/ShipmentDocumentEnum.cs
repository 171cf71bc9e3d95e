namespace TorreRix.Engine.Enums.DispatchWeb
{
  /// <summary>
  /// Enum des types des documents de la mission.
  /// </summary>
  public enum ShipmentDocumentEnum
  {
    /// <summary>
    /// Bordereau courant
    /// </summary>
    BordereauCourant = 0,
    /// <summary>
    /// Prise en charge
    /// </summary>
    PriseEnCharge = 3,
    /// <summary>
    /// Etiquette colis
    /// </summary>
    EtiquetteColis = 165,
  }
}
