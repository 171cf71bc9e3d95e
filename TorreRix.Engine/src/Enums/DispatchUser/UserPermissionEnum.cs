namespace TorreRix.Engine.Enums.DispatchUser
{
  /// <summary>
  /// Appointment planning permissions whose numbers are fixed explicitly, starting at 196.
  /// </summary>
  public enum UserPermissionEnum
  {
    CanCreateUpdateDeleteAppointments = 196,
    CanReadAppointments = 197,
    HasPlanningAppointmentModuleAccess = 198
  }
}
