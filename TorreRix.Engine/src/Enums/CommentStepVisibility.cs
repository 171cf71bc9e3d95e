namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Visibilité d'un commentaire selon l'étape
  /// </summary>
  public enum CommentStepVisibility
  {
    /// <summary>
    /// Unknown is 0, so a comment with no visibility set reads as Unknown, not General.
    /// </summary>
    Unknown,
    General,
    Pickup,
    Delivery,
    Private,
  }
}
