namespace TorreRix.Engine.Enums
{
  /// <summary>
  /// Référence de la date et heure locale
  /// </summary>
  public enum LocalDatetimeReferenceEnum
  {
    /// <summary>
    /// Default is 0, and Default is a separate member from Server and Client.
    /// </summary>
    Default,
    Server,
    Client,
  }
}
