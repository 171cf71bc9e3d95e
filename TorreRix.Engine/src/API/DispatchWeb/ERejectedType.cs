namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Reasons a mission can be rejected; Other is zero, so an unset reason reads as Other.
  /// </summary>
  public enum ERejectedType
  {
    Other,
    NotEnoughVoucher,
    MissionWithoutPriceIsNotAllowed,
    DurationLessMissionEntryNotAllowed,
    PickupDateCanNotBeMet,
    EndWindowPickupCanNotBeMet,
    DeliveryDateCantBeMet,
    ServiceIsNotCompatibleWithTimeSlot,
    ServiceNotAllowedForPickupDate,
    ServiceIsNotTheCheaperForThisServiceFamily,
  }
}
