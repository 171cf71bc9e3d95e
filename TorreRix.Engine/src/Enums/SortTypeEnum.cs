namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Type de tri
  /// </summary>
  public enum SortTypeEnum
  {
    /// <summary>
    /// Alphabetic is 0 and is the default sort type.
    /// </summary>
    Alphabetic,
    Numeric,
    DateTime,
  }
}
