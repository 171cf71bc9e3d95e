namespace TorreRix.Engine
{
    internal static partial class PackageStorage
    {
        /// <summary>
        /// Sets the GPS status of the context's session (its GPS controller); nothing without one.
        /// </summary>
        internal static void SetGpsStatus(GpsStatusEnum status, WorkflowContext context)
        {
            context?.GetGpsController()?.SetGpsStatus(status);
        }

        /// <summary>
        /// The GPS of the context's session is running (a status other than off).
        /// </summary>
        internal static bool IsRunning(WorkflowContext context)
        {
            var controller = context?.GetGpsController();
            return controller != null && controller.IsActive;
        }
    }
}
