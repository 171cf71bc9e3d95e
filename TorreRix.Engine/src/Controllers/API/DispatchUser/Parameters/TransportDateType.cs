namespace TorreRix.Engine.Controllers.API.DispatchUser.Parameters
{
  /// <summary>
  /// Référence date pour filter sur les mission.
  /// </summary>
  public enum TransportDateType
  {
    /// <summary>
    /// Saisi 
    /// </summary>
    MissionEntry,
    /// <summary>
    /// Date prevu d'enlevement 
    /// </summary>
    PickupPlannedDate,
    /// <summary>
    /// Date prevu de livraison
    /// </summary>
    DeliveryPlannedDate

  }
}
