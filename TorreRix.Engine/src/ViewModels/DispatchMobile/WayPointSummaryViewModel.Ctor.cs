using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public partial class WayPointSummaryViewModel
    {
        public WayPointSummaryViewModel()
        {
        }

        /// <summary>
        /// A tracked point, or the first of several tracked points of one address: its kind, its
        /// package counts over all the linked points, its packages, address, tracking and schedule.
        /// </summary>
        internal WayPointSummaryViewModel(List<WayPoint> linkedWaypoints, WayPoint wayPoint, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            WayPoint = wayPoint;
            LinkedWaypoints = linkedWaypoints ?? new List<WayPoint> { wayPoint };
            RefDate = wayPoint.ReferenceUtcDate;
            IsOptional = wayPoint.IsOptional;
            IsPickup = wayPoint.Identity != null && wayPoint.Identity.Kind == WayPointIdentity.WayPointKindEnum.Pickup;
            RegularOrderId = wayPoint.Identity?.RegularOrderId ?? 0;
            IsTracked = wayPoint.Details?.DriverBeginningTransitUtcDate != null;
            HasAnomaly = wayPoint.Details != null && !string.IsNullOrWhiteSpace(wayPoint.Details.AnomalyCode);

            var packages = LinkedWaypoints.Where(point => point?.Packages != null).SelectMany(point => point.Packages).Where(package => package != null).ToList();
            var announced = LinkedWaypoints.Where(point => point?.AnnouncedPackages != null).SelectMany(point => point.AnnouncedPackages).Where(package => package != null).ToList();
            PickedPackagesCount = packages.Count(package => package.Action == WayPointPackage.WayPointPackageActionEnum.Pickup);
            DelivredPackagesCount = packages.Count(package => package.Action == WayPointPackage.WayPointPackageActionEnum.Delivery);
            AnomalyPackagesCount = packages.Count(package => !string.IsNullOrWhiteSpace(package.AnomalieCode));
            AnnouncedPackagesCount = announced.Count;
            HasPackageNotPickedButAnnonced = announced.Any(item => !packages.Any(package => package.Barcode == item.Barcode));

            Packages = packages.Select(package => new PackageViewModel(false, SourceColisageEnum.PointDePassage, wayPoint, package, LinkedWaypoints.Count, workflowContext)).ToList();
            SetViewModelsFlags(workflowContext, Packages, this);

            SetAddress();
            SetTrackedItems(workflowContext);
            SetScheduledDate(workflowContext);
        }
    }
}
