namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Mission list profiles; numbering starts at 1, so zero has no name.
  /// </summary>
  public enum MissionsProfileType
  {
    MissionTracking = 1,
    PendingApproval,
  }
}
