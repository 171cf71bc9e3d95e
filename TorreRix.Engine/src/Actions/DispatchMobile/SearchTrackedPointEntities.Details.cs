using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    public sealed partial class SearchTrackedPointEntities
    {
        /// <summary>
        /// Points the server marked deleted are left out; the packages of the others are loaded.
        /// </summary>
        private static void FilterWayPoints(WorkflowContext context, IDispatchMobileEntities entities)
        {
            entities.WayPoints?.RemoveAll(p => p.Deleted);
            LoadTrackedPointDetails(context, entities);
        }

        /// <summary>
        /// The packages and announced packages of the entities' tracked points.
        /// </summary>
        internal static void LoadTrackedPointDetails(WorkflowContext context, IDispatchMobileEntities entities)
        {
            WayPointQueries.LoadDetails(entities);
        }
    }
}
