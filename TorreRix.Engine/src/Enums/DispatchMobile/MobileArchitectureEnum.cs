namespace TorreRix.Engine.Enums.DispatchMobile
{
  /// <summary>
  /// Enumn pour l'architecture de l'appli mobile 
  /// </summary>
  public enum MobileArchitectureEnum
  {
    /// <summary>
    /// Automatique
    /// </summary>
    Auto,
    /// <summary>
    /// Azure
    /// </summary>
    Azure,
    /// <summary>
    /// Dispatchmobile
    /// </summary>
    Dmobile,
    /// <summary>
    /// Azure/Proxy
    /// </summary>
    AzureProxy
  }
}
