namespace TorreRix.Engine.Enums.DispatchMobile
{
  /// <summary>
  /// Enum qui donne le type de l'ordre de traction.
  /// </summary>
  public enum TypeOrdreDeTractionEnum
  {
    /// <summary>
    /// les mission avec cette valeur ne sont pas des tractions
    /// </summary>
    Aucun,
    /// <summary>
    /// les missions avec cette valeur représentent une traction
    /// </summary>
    OrdreRepresentantLaTraction,
    /// <summary>
    /// les missions avec cette valeur font partie d'une traction
    /// </summary>
    OrdreContenuDansLaTraction,
    /// <summary>
    /// les missions avec cette valeur ont besoin d'être tracté pour pouvoir être traité
    /// </summary>
    OrdreEnAttenteDeTraction,
  }
}
