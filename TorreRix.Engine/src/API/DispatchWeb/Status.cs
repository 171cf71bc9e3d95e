namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Mission step statuses numbered 0 to 9, with Error set apart at 400.
  /// </summary>
  public enum Status
  {
    Confirmed,
    Affected,
    PickedUp,
    Delivered,
    Canceled,
    Issued,
    ArrivedDeliverySite,
    ArrivePickUpSite,
    PickedUpWithAnomaly,
    DeliveredWithAnomaly,
    Error = 400,
  }
}
