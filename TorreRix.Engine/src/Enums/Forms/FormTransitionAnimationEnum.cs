namespace TorreRix.Engine.Enums.Forms
{
	/// <summary>
  /// Enum type d'animation de transition du formulaire
  /// </summary>
  public enum FormTransitionAnimationEnum
  {
    /// <summary>
    /// Aucune animation
    /// </summary>
    None = 0,
    /// <summary>
    /// De la gauche vers la droite
    /// </summary>
    FromLeftToRight = 1,
    /// <summary>
    /// De la droite vers la gauche
    /// </summary>
    FromRightToLeft = 2
  }
}
