using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine
{
    internal static partial class WayPointQueries
    {
        /// <summary>
        /// The current frame's entities follow their tracked points again (see LoadDetails).
        /// </summary>
        internal static void UpdateEntityProperties(WorkflowContext context)
        {
            LoadDetails(context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities);
        }

        /// <summary>
        /// The packages and announced packages of the entities' tracked points, in the points' order.
        /// </summary>
        internal static void LoadDetails(IDispatchMobileEntities entities)
        {
            if (entities == null || entities.WayPoints == null)
            {
                return;
            }

            entities.WayPointPackages = entities.WayPoints.Where(p => p.Packages != null).SelectMany(p => p.Packages).ToList();
            entities.WayPointAnnouncedPackages = entities.WayPoints.Where(p => p.AnnouncedPackages != null).SelectMany(p => p.AnnouncedPackages).ToList();
        }
    }
}
