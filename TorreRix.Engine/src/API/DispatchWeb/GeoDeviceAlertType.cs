namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Kinds of alert from a geolocated device; Temperature is the only member.
  /// </summary>
  public enum GeoDeviceAlertType
  {
    Temperature,
  }
}
