namespace TorreRix.Engine
{
    internal static partial class PackageStorage
    {
        /// <summary>
        /// Saves the device context, whose geolocation status (GPS usage tracing) the background worker
        /// has just closed on stopping; a failure is logged.
        /// </summary>
        internal static void SaveDeviceContext(WorkflowContext context)
        {
            if (WorkflowEngine.CurrentDeviceContext == null)
                return;
            var response = WorkflowEngine.DataBase.SaveDeviceContext(WorkflowEngine.CurrentDeviceContext);
            if (!response.Succeeded)
                response.LogAsError(context);
        }
    }
}
