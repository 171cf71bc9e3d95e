using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

/// <summary>
/// The driver's transports as the transport controls (list, detail, map) read them.
/// </summary>
internal static partial class MissionQueries
{
    /// <summary>
    /// Which transports a query returns.
    /// </summary>
    internal class MissionQueryOptions
    {
        private bool useContext;
        private bool hideTrackedTransport;
        private bool hideMutualizedRegularTransport;
        private bool forceUpdate;
        private bool autoUpdateStatus;

        /// <summary>
        /// The transports the current frame works on, when it has some, rather than all those of
        /// the driver.
        /// </summary>
        internal void SetUseContext(bool value) { useContext = value; }

        internal void SetFilterByContext(bool value) { useContext = value; }

        internal void SetHideTrackedTransport(bool value) { hideTrackedTransport = value; }

        /// <summary>
        /// Leaves out the round (regular, shared) transports.
        /// </summary>
        internal void SetHideMutualizedRegularTransport(bool value) { hideMutualizedRegularTransport = value; }

        internal void SetForceUpdate(bool value) { forceUpdate = value; }

        internal void SetAutoUpdateStatus(bool value) { autoUpdateStatus = value; }

        internal bool GetUseContext() { return useContext; }

        internal bool GetHideTrackedTransport() { return hideTrackedTransport; }

        internal bool GetHideMutualizedRegularTransport() { return hideMutualizedRegularTransport; }

        internal bool GetForceUpdate() { return forceUpdate; }

        internal bool GetAutoUpdateStatus() { return autoUpdateStatus; }
    }

    internal static WorkflowResponse<List<Mission>> GetMissionList(WorkflowContext workflowContext, MissionQueryOptions options)
    {
        List<Mission> missions = null;
        if (options.GetUseContext())
        {
            missions = (workflowContext.GetCurrentFrame()?.GetEntities() as DispatchMobileEntities)?.Missions;
        }

        if (missions.IsCollectionNullOrEmpty())
        {
            var driver = MobileDispatchHelpers.GetDriverContext(workflowContext);
            if (driver?.Cache == null)
            {
                return new WorkflowResponse<List<Mission>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
            }

            missions = driver.Cache.Ordres.Values.ToList();
        }

        return new WorkflowResponse<List<Mission>>
        {
            Succeeded = true,
            Data = missions.Where(mission => mission != null
                && (!options.GetHideTrackedTransport() || !mission.IsTracked())
                && (!options.GetHideMutualizedRegularTransport() || !mission.IsRoundOrder)).ToList()
        };
    }

    /// <summary>
    /// The transports whose next action is planned today (local time).
    /// </summary>
    internal static WorkflowResponse<List<Mission>> GetMissionsDuJour(WorkflowContext workflowContext, MissionQueryOptions options)
    {
        var response = GetMissionList(workflowContext, options);
        if (!response.Succeeded)
        {
            return response;
        }

        DateTime today = TorreRix.Engine.Tools.DateTimeTools.GetLocal(workflowContext).Date;
        response.Data = response.Data.Where(mission => MissionHistoryQueries.GetNextActionDate(mission, workflowContext).Date == today).ToList();
        return response;
    }
}

internal static partial class MissionHistoryQueries
{
    /// <summary>
    /// The pickup happens where the delivery does (same address).
    /// </summary>
    internal static bool PickupPointIsDeliveryPoint(Mission mission)
    {
        return mission.PickedUpPoint != null && mission.DeliveryPoint != null
            && AddressConverter.ComputeHashCode(mission.PickedUpPoint) == AddressConverter.ComputeHashCode(mission.DeliveryPoint);
    }

    internal static bool DeliveryPointIsPickupPoint(Mission mission)
    {
        return PickupPointIsDeliveryPoint(mission);
    }

    /// <summary>
    /// The point of the transport's current step.
    /// </summary>
    internal static Point GetReferencePoint(Mission mission)
    {
        return GetCurrentPoint(mission);
    }

    internal static string FormatCondition(RelDate condition)
    {
        return ToTypeConditionHoraireEnum(condition).ToString();
    }
}

internal static partial class OrderStateLabels
{
    /// <summary>
    /// Makes these transports the ones the current frame works on.
    /// </summary>
    internal static void SetOrders(WorkflowContext workflowContext, List<Mission> missions)
    {
        var frame = workflowContext.GetCurrentFrame();
        var entities = frame.GetEntities() as DispatchMobileEntities ?? new DispatchMobileEntities(workflowContext.Engine);
        entities.Missions = missions;
        entities.RechercheOrdreFaite = true;
        frame.SetEntities(entities);
    }

    internal static void SetSelectedMissions(WorkflowContext workflowContext, List<Mission> missions)
    {
        SetOrders(workflowContext, missions);
    }

    /// <summary>
    /// Adds these transports to the ones the current frame works on (each once).
    /// </summary>
    internal static void AddAssociatedMissions(WorkflowContext workflowContext, List<Mission> missions)
    {
        var current = (workflowContext.GetCurrentFrame().GetEntities() as DispatchMobileEntities)?.Missions ?? new List<Mission>();
        var all = new List<Mission>(current);
        all.AddRange(missions.Where(mission => mission != null && !all.Any(item => item.InternalMissionID == mission.InternalMissionID)));
        SetOrders(workflowContext, all);
    }

    /// <summary>
    /// The transports the current frame works on; an empty list when it has none.
    /// </summary>
    internal static WorkflowResponse<List<Mission>> LoadOrders(WorkflowContext workflowContext)
    {
        var missions = (workflowContext.GetCurrentFrame()?.GetEntities() as DispatchMobileEntities)?.Missions;
        return new WorkflowResponse<List<Mission>> { Succeeded = true, Data = missions == null ? new List<Mission>() : new List<Mission>(missions) };
    }

    internal static WorkflowResponse<List<Mission>> SafeGetCurrentMissions(WorkflowContext workflowContext)
    {
        return LoadOrders(workflowContext);
    }

    /// <summary>
    /// The addresses whose pickups and deliveries the list leaves out.
    /// </summary>
    internal sealed partial class IntIndexState
    {
        internal void SetPickupPointIdsDisabled(List<int> ids) { indices = ids ?? new List<int>(); }

        internal void SetDeliveryPointIdsDisabled(List<int> ids) { previousIndices = ids ?? new List<int>(); }

        internal bool IsPickupPointDisabled(int addressId) { return indices != null && indices.Contains(addressId); }

        internal bool IsDeliveryPointDisabled(int addressId) { return previousIndices != null && previousIndices.Contains(addressId); }
    }

    /// <summary>
    /// The lines of the transport list: one per transport (Shipment display), or one per point
    /// still to do (Point displays: the pickup until it is done, then the delivery), leaving out
    /// the points at disabled addresses; sorted by the workflow's sort when given, else by date,
    /// and with pickups or deliveries first when asked.
    /// </summary>
    internal static List<IMissionReference> GetMissionsRatachables(WorkflowContext workflowContext, List<Mission> missions, ShipmentDisplayMode? displayMode, string sort, PointVisualSortEnum pointTypeSort, IntIndexState parameters)
    {
        var driver = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Conducteur;
        ShipmentDisplayMode mode = displayMode ?? (driver != null ? driver.ShipmentDisplayMode : ShipmentDisplayMode.Shipment);
        ShipmentSortMode sortMode = driver != null ? driver.ShipmentSortMode : ShipmentSortMode.DefaultIndexAndTime;

        if (mode == ShipmentDisplayMode.Shipment)
        {
            var displays = missions.Where(mission => mission != null).Select(mission => new MissionDisplayViewModel(mission, workflowContext)).ToList();
            if (sort.IsNullOrWhiteSpace())
                displays.Sort((x, y) => x.CompareTo(y));
            else
                displays.Sort(new MissionDisplayViewModel.MissionDisplaySpecificComparer(sort, workflowContext));
            return displays.Cast<IMissionReference>().ToList();
        }

        var points = new List<PointDisplayViewModel>();
        foreach (Mission mission in missions.Where(item => item != null))
        {
            if (mission.PickedUpPoint != null && !mission.IsPickedUp() && !parameters.IsPickupPointDisabled(mission.PickedUpPoint.AddressId))
                points.Add(CreatePointDisplay(mission, mission.PickedUpPoint, ReferencePointEnum.PickUpPoint, mode, sortMode, workflowContext));

            if (mission.DeliveryPoint != null && !mission.DeliveryPoint.CompletionDate.HasValue && !parameters.IsDeliveryPointDisabled(mission.DeliveryPoint.AddressId))
                points.Add(CreatePointDisplay(mission, mission.DeliveryPoint, ReferencePointEnum.DeliveryPoint, mode, sortMode, workflowContext));
        }

        if (sort.IsNullOrWhiteSpace())
            points.Sort((x, y) => x.CompareTo(y));
        else
            points.Sort(new PointDisplayViewModel.PointDisplaySpecificComparer(sort, workflowContext));

        if (pointTypeSort != PointVisualSortEnum.Aucun)
        {
            ReferencePointEnum first = pointTypeSort == PointVisualSortEnum.EnlevementAvantLivraison ? ReferencePointEnum.PickUpPoint : ReferencePointEnum.DeliveryPoint;
            points = points.Where(point => point.PointDisplayType == first).Concat(points.Where(point => point.PointDisplayType != first)).ToList();
        }

        return points.Cast<IMissionReference>().ToList();
    }

    private static PointDisplayViewModel CreatePointDisplay(Mission mission, Point point, ReferencePointEnum type, ShipmentDisplayMode mode, ShipmentSortMode sortMode, WorkflowContext workflowContext)
    {
        return new PointDisplayViewModel
        {
            InnerMission = mission,
            Point = point,
            PointDisplayType = type,
            RefDate = point.GetRefDate(workflowContext),
            ShipmentDisplayMode = mode,
            ShipmentSortMode = sortMode
        };
    }
}

internal static partial class RequestApiRegistry
{
    /// <summary>
    /// The family of a customer of the driver's cache; null when the customer is not cached.
    /// </summary>
    internal static string GetCustomerFamilyCode(string customerCode, WorkflowContext workflowContext)
    {
        return customerCode.GetCustomerById(workflowContext)?.FamilyCode;
    }
}

namespace TorreRix.Engine
{
    internal static partial class WayPointSelectors
    {
        /// <summary>
        /// The pickup and/or delivery addresses of the transports the current frame works on, in
        /// transport order.
        /// </summary>
        internal static WorkflowResponse<List<Address>> GetAddressListFromContext(WorkflowContext workflowContext, bool pickup, bool delivery)
        {
            var addresses = new List<Address>();
            foreach (Mission mission in OrderStateLabels.LoadOrders(workflowContext).Data)
            {
                if (pickup && mission.PickedUpPoint != null)
                    addresses.Add(AddressConverter.ToAddress(mission.PickedUpPoint));
                if (delivery && mission.DeliveryPoint != null)
                    addresses.Add(AddressConverter.ToAddress(mission.DeliveryPoint));
            }

            return new WorkflowResponse<List<Address>> { Succeeded = true, Data = addresses };
        }
    }

    internal static partial class PackageStorage
    {
        /// <summary>
        /// The device has an internet connection.
        /// </summary>
        internal static bool IsConnected(WorkflowContext workflowContext)
        {
            return WorkflowEngine.PlatformSpecific.HasInternetConnection();
        }
    }

    internal static partial class AddressComparer
    {
        internal static bool AreEqual(Address x, Address y)
        {
            return Hash(x) == Hash(y);
        }
    }

    internal static partial class AddressConverter
    {
        /// <summary>
        /// The address of a transport's point (same place, contact and coordinates); null for no
        /// point.
        /// </summary>
        internal static Address ToAddress(Point point)
        {
            if (point == null)
                return null;

            return new Address
            {
                AddressId = point.AddressId,
                AddressExternalCode = point.AddressExternalCode,
                Name = point.Name,
                AddressLine1 = point.AdressLine1,
                AddressLine2 = point.AdressLine2,
                StreetNumber = point.StreetNumber,
                Street = point.Street,
                ZipCode = point.PostalCode,
                City = point.City,
                Country = point.Country,
                Latitude = point.Latitude,
                Longitude = point.Longitude,
                IsCheckpoint = point.IsCheckpoint,
                AddressComplement1 = point.AddressComplement1,
                AddressComplement2 = point.AddressComplement2,
                AddressComplement3 = point.AddressComplement3,
                AddressComplement4 = point.AddressComplement4,
                Contact = point.Contact,
                ContactPhone = point.ContactPhone,
                ContactPhone2 = point.ContactPhone2,
                ContactPhone3 = point.ContactPhone3,
                CategoryCode = point.CategoryCode,
                Notes = point.Notes,
                AddressConstraints = point.AddressConstraints
            };
        }

        /// <summary>
        /// The text that is equal for two points at the same address.
        /// </summary>
        internal static string ComputeHashCode(Point point)
        {
            return point == null ? string.Empty : point.GetAddressHashCode();
        }
    }
}

namespace TorreRix.Engine.Services.DispatchMobile
{
    /// <summary>
    /// How a transport list forced to a display type shows its lines; null (Defaut) means the
    /// driver's own setting.
    /// </summary>
    internal static class DisplayTypeResolver
    {
        internal static ShipmentDisplayMode? ResolveMissionType(ShipmentDisplayEnum displayType)
        {
            switch (displayType)
            {
                case ShipmentDisplayEnum.Mission:
                    return ShipmentDisplayMode.Shipment;
                case ShipmentDisplayEnum.PointDePassage:
                case ShipmentDisplayEnum.Tracking:
                    return ShipmentDisplayMode.Point;
                case ShipmentDisplayEnum.PointDePassageDetaille:
                    return ShipmentDisplayMode.DetailPoint;
                default:
                    return null;
            }
        }
    }
}
