namespace TorreRix.Engine
{
    internal static partial class WayPointQueries
    {
        /// <summary>
        /// The signed-in driver has the right to track points.
        /// </summary>
        internal static bool CanLoadTrackedPoints(WorkflowContext context)
        {
            var driver = global::MobileDispatchHelpers.GetDriverContext(context)?.Cache?.Conducteur;
            return driver != null && driver.IsAllowedToTrackPoints;
        }
    }
}
