using System.Globalization;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public partial class PackageViewModel
    {
        /// <summary>
        /// A scanned package line before any context applies (flags are set by the caller): its
        /// barcode, type, id, quantity and transport id.
        /// </summary>
        internal PackageViewModel(Package pkg)
        {
            SetPackage(pkg);
            Id = pkg.Id;
            Quantity = (FlowNumeric)pkg.Quantity;
            IdOt = pkg.TransportId;
        }

        /// <summary>
        /// A scanned package of a tracked point, before any context applies.
        /// </summary>
        internal PackageViewModel(WayPointPackage pkg)
        {
            SetPackage(pkg);
        }

        /// <summary>
        /// The mission of the package as the driver's cache holds it now (by internal id); the
        /// mission given at construction when there is no cache.
        /// </summary>
        private Mission GetMissionDto()
        {
            var orders = MobileDispatchHelpers.GetDriverContext(CreateWorkflowContext())?.Cache?.Ordres;
            if (orders == null)
                return Mission;
            return orders.ContainsKey(IdOt) ? orders[IdOt] : null;
        }

        /// <summary>
        /// A package line of a transport: its source, ids and quantity, its transport when none was
        /// given (from the driver's cache), then its sizes, details and references.
        /// </summary>
        private void CommonMissionCtor(SourceColisageEnum source, Package pkg, WorkflowContext workflowContext)
        {
            Source = source;
            if (pkg == null)
                return;

            Id = pkg.Id;
            Quantity = (FlowNumeric)pkg.Quantity;
            if (Mission == null && pkg.TransportId != 0)
            {
                IdOt = pkg.TransportId;
                var orders = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Ordres;
                if (orders != null && orders.ContainsKey(pkg.TransportId))
                    SetMission(orders[pkg.TransportId]);
            }

            SetSizes(pkg, workflowContext);
            SetDetails(pkg, workflowContext);
            SetPackageReferences(pkg, workflowContext);
        }

        /// <summary>
        /// A package of a tracked point: the point, its package count and, with header, the point's
        /// name as header.
        /// </summary>
        private void CommonWayPointCtor(bool header, SourceColisageEnum source, WayPoint wayPoint, int count, WorkflowContext workflowContext)
        {
            Source = source;
            WayPoint = wayPoint;
            WaypointCount = count;
            if (header && wayPoint != null)
                TransportHeader = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Colis_Du_Point_{0}", workflowContext), wayPoint.WayPointAddress?.Name ?? wayPoint.WayPointId.ToString(CultureInfo.InvariantCulture));
        }
    }
}
