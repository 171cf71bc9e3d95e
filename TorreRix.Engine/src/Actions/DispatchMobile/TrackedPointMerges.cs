using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Tracked points pushed by the server, merged into the ones the driver holds.
    /// </summary>
    internal static class TrackedPointMerges
    {
        /// <summary>
        /// A pushed point replaces the held one with the same id (or joins them); a deleted point
        /// leaves them.
        /// </summary>
        internal static void UpdateTrackedPoints(this List<WayPoint> existingPoints, List<WayPoint> pushedPoints, WorkflowContext context)
        {
            foreach (WayPoint point in pushedPoints)
            {
                existingPoints.RemoveAll(p => p.WayPointId == point.WayPointId);
                if (!point.Deleted)
                {
                    existingPoints.Add(point);
                }
            }
        }

        /// <summary>
        /// The external codes of the points' addresses that the driver's cache lacks are downloaded
        /// (GetExternalAddressCode).
        /// </summary>
        internal static IWorkflowResponse LoadExternalAddressesTrackedPoints(this List<WayPoint> points, bool autoWaitScreen, WorkflowContext context)
        {
            MobileCache cache = MobileDispatchHelpers.GetDriverContext(context).Cache;
            List<AdresseIdAndCodeAssociation> associations = points
                .Where(p => p.WayPointAddress != null && p.WayPointAddress.AddressId > 0)
                .Select(p => p.WayPointAddress.AddressId)
                .Distinct()
                .Where(id => !cache.CorrespondancesIdAdresseCodeExterne.SafeContainsKey(id.ToString(CultureInfo.InvariantCulture)))
                .Select(id => new AdresseIdAndCodeAssociation { Id = id })
                .ToList();
            if (associations.Count == 0)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            return MobileDispatchHelpers.DownloadAddresses(context, associations, autoWaitScreen);
        }
    }
}
