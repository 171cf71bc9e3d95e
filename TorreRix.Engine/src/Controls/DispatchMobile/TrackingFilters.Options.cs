using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

/// <summary>
/// The driver's tracked points (waypoints) as the tracked-point controls and actions read them.
/// </summary>
internal static partial class TrackingFilters
{
    /// <summary>
    /// Which tracked points a fetch returns. The callers name the same two settings in several
    /// ways: the tracking state (status) and whether only the points the current frame works on
    /// are wanted (useNames, the context filter).
    /// </summary>
    internal partial class TrackingOptions
    {
        private bool mandatory;
        private bool onlyWithWayPointPackages;
        private bool onlyTrackedPickup;

        internal void AddFilter(TrackedStatusEnum value) { status = value; useStatus = value != TrackedStatusEnum.Tous; }

        internal void AddFilter(bool useContext) { useNames = useContext; }

        internal void Set(TrackedStatusEnum value) { AddFilter(value); }

        internal void Set(bool useContext) { AddFilter(useContext); }

        internal void WithStatus(TrackedStatusEnum value) { AddFilter(value); }

        internal void WithArguments(bool useContext) { AddFilter(useContext); }

        internal void SetFilter(TrackedStatusEnum value) { AddFilter(value); }

        internal void SetFilter(bool useContext) { AddFilter(useContext); }

        internal void SetTrackedStatus(TrackedStatusEnum value) { AddFilter(value); }

        internal void SetUseContext(bool useContext) { AddFilter(useContext); }

        /// <summary>
        /// A fetch without a signed-in driver fails instead of giving an empty list.
        /// </summary>
        internal void SetMandatory(bool value) { mandatory = value; }

        internal TrackedStatusEnum TrackedStatus { get => status; set => AddFilter(value); }

        internal TrackedStatusEnum Status { get => status; set => AddFilter(value); }

        internal bool CurrentOnly { get => useNames; set => AddFilter(value); }

        /// <summary>
        /// Only the points that have packages.
        /// </summary>
        internal bool OnlyWithWPP { get => onlyWithWayPointPackages; set => onlyWithWayPointPackages = value; }

        /// <summary>
        /// Only the tracked points that have packages to pick up.
        /// </summary>
        internal bool OnlyTrackedPickup { get => onlyTrackedPickup; set => onlyTrackedPickup = value; }

        internal bool Matches(WayPoint wayPoint)
        {
            bool tracked = wayPoint.Details?.DriverBeginningTransitUtcDate != null;
            if (useStatus && status == TrackedStatusEnum.Tracke && !tracked)
                return false;
            if (useStatus && status == TrackedStatusEnum.NonTracke && tracked)
                return false;
            if (onlyWithWayPointPackages && wayPoint.Packages.IsCollectionNullOrEmpty())
                return false;
            if (onlyTrackedPickup && (!tracked || wayPoint.Packages == null
                || !wayPoint.Packages.Any(item => (item.Action & WayPointPackage.WayPointPackageActionEnum.Pickup) == WayPointPackage.WayPointPackageActionEnum.Pickup)))
                return false;
            return true;
        }

        internal bool GetUseContext() { return useNames; }

        internal bool GetMandatory() { return mandatory; }
    }

    /// <summary>
    /// The tracked points the options select: those the current frame works on when asked and
    /// there are some, otherwise the driver's downloaded ones.
    /// </summary>
    internal static WorkflowResponse<List<WayPoint>> FetchWayPoints(WorkflowContext workflowContext, TrackingOptions options)
    {
        List<WayPoint> wayPoints = null;
        if (options.GetUseContext())
        {
            wayPoints = (workflowContext.GetCurrentFrame()?.GetEntities() as IDispatchMobileEntities)?.WayPoints;
        }

        if (wayPoints.IsCollectionNullOrEmpty())
        {
            var cache = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache;
            if (cache == null)
            {
                return options.GetMandatory()
                    ? new WorkflowResponse<List<WayPoint>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) }
                    : new WorkflowResponse<List<WayPoint>> { Succeeded = true, Data = new List<WayPoint>() };
            }

            wayPoints = cache.PointDePassages;
        }

        return new WorkflowResponse<List<WayPoint>>
        {
            Succeeded = true,
            Data = (wayPoints ?? new List<WayPoint>()).Where(item => item != null && options.Matches(item)).ToList()
        };
    }
}

namespace TorreRix.Engine
{
    using TorreRix.Engine.Core;
    using TorreRix.Engine.ViewModels;

    internal static partial class WayPointQueries
    {
        /// <summary>
        /// The planned dates of the tracked points by round: under the mutualized regular order
        /// (round) code when the point has one, otherwise under its regular order id; points of
        /// neither are left out.
        /// </summary>
        internal static void ListeDesDates(List<WayPoint> wayPoints, FlowDictionary<string, DatesViewModel> byRound, FlowDictionary<int, DatesViewModel> byRegularOrder)
        {
            foreach (WayPoint wayPoint in wayPoints.Where(item => item?.Identity != null))
            {
                WayPointIdentity identity = wayPoint.Identity;
                DatesViewModel dates;
                if (!identity.MutualizedRegularOrderCode.IsNullOrWhiteSpace())
                {
                    dates = byRound.Get(identity.MutualizedRegularOrderCode);
                    if (dates == null)
                        byRound.Set(identity.MutualizedRegularOrderCode, dates = new DatesViewModel { Label = identity.MutualizedRegularOrderCode });
                }
                else if (identity.RegularOrderId != 0)
                {
                    dates = byRegularOrder.Get(identity.RegularOrderId);
                    if (dates == null)
                        byRegularOrder.Set(identity.RegularOrderId, dates = new DatesViewModel { Label = identity.RegularOrderCode.IsNullOrWhiteSpace() ? identity.RegularOrderId.ToString(System.Globalization.CultureInfo.InvariantCulture) : identity.RegularOrderCode });
                }
                else
                {
                    continue;
                }

                if (!dates.Dates.Contains(wayPoint.ScheduledUtcDate))
                    dates.Dates.Add(wayPoint.ScheduledUtcDate);
            }
        }
    }
}
