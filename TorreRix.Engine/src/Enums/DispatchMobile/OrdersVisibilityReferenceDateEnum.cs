namespace TorreRix.Engine.Enums.DispatchMobile
{
  /// <summary>
  /// Enum pour la visibilité d'ordre Dispatch'mobile
  /// </summary>
  public enum OrdersVisibilityReferenceDateEnum
  {
    /// <summary>
    /// La date de saisie de la mission
    /// </summary>
    Saisie,
    /// <summary>
    /// La date d'enlevement prévue
    /// </summary>
    EnlevementPrevue,
    /// <summary>
    /// La date de livraison prévue
    /// </summary>
    LivraisonPrevue,
    /// <summary>
    /// La date de livraison
    /// </summary>
    Livraison
  }
}
