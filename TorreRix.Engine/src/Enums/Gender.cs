namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Civilité
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Values run 0 to 3 in the same order as the API EGender, so a cast between the two keeps the
    /// meaning.
    /// </summary>
    Undefined,
    Mister,
    Madam,
    Miss,
  }
}
