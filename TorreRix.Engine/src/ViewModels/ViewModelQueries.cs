using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

// The members of the engine's shared query helpers that the view models use. They read the
// signed-in driver's cache (DriverContext.Cache) and the missions' own data.

/// <summary>
/// Mission, point and history lookups of the view models.
/// </summary>
internal static partial class MissionHistoryQueries
{
    /// <summary>
    /// Planned local date of the point the mission goes to next (pickup, then delivery).
    /// </summary>
    internal static DateTime GetNextActionDate(Mission mission, WorkflowContext workflowContext)
    {
        var point = GetCurrentPoint(mission);
        return point != null ? point.GetPlannedLocalDate(workflowContext) : DateTime.MinValue;
    }

    /// <summary>
    /// Every substate code of the mission's history, oldest first, each once.
    /// </summary>
    internal static List<string> GetSubstateCodes(Mission mission)
    {
        if (mission == null || mission.HistoryLines.IsCollectionNullOrEmpty())
            return new List<string>();
        return mission.HistoryLines.OrderBy(line => line.ActionUtcDate)
            .Select(line => line.SubstateCode)
            .Where(code => !code.IsNullOrWhiteSpace())
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// The pickup point until the pickup is done, the delivery point after.
    /// </summary>
    internal static Point GetCurrentPoint(Mission mission)
    {
        return mission.IsMissionDelivery() ? mission.DeliveryPoint : mission.PickedUpPoint;
    }

    internal static Point GetPickUpPoint(Mission mission)
    {
        return mission.PickedUpPoint;
    }

    /// <summary>
    /// The transport starts at the planned date of its pickup (of its delivery when it has no pickup).
    /// </summary>
    internal static DateTime GetTransportStartDate(Mission mission, WorkflowContext workflowContext)
    {
        var point = mission.PickedUpPoint ?? mission.DeliveryPoint;
        return point != null ? point.GetPlannedLocalDate(workflowContext) : DateTime.MinValue;
    }

    /// <summary>
    /// Label of the custom comment field at index (its key, or "Comment n" when it has none).
    /// </summary>
    internal static string GetCommentFieldAt(Mission mission, int index, WorkflowContext workflowContext)
    {
        return mission.GetCommentLabel(index, workflowContext);
    }

    /// <summary>
    /// Value of the custom comment field at index, null when there is none.
    /// </summary>
    internal static string GetCommentFieldAt(Mission mission, int index)
    {
        return mission.GetRawComment(index);
    }

    /// <summary>
    /// Name of the downloaded copy of a mission file: its id followed by its extension.
    /// </summary>
    internal static string GetFileLocalName(MissionFile file)
    {
        var extension = !file.Extension.IsNullOrWhiteSpace() ? file.Extension : Path.GetExtension(file.Label ?? string.Empty);
        if (!extension.IsNullOrWhiteSpace() && !extension.StartsWith(".", StringComparison.Ordinal))
            extension = "." + extension;
        return string.Format(CultureInfo.InvariantCulture, "{0}{1}", file.Id, extension);
    }

    internal static TypeConditionHoraireEnum ToTypeConditionHoraireEnum(RelDate condition)
    {
        switch (condition)
        {
            case RelDate.Before:
                return TypeConditionHoraireEnum.Avant;
            case RelDate.At:
                return TypeConditionHoraireEnum.A;
            case RelDate.After:
                return TypeConditionHoraireEnum.Apres;
            default:
                return TypeConditionHoraireEnum.NonDefini;
        }
    }
}

/// <summary>
/// Substate and state lookups of the view models, on the driver's cached substate list.
/// </summary>
internal static partial class OrderStateLabels
{
    internal static Substate GetSubstate(string code, WorkflowContext workflowContext)
    {
        if (code.IsNullOrWhiteSpace())
            return null;
        var substates = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.SubstateList;
        return substates?.FirstOrDefault(substate => substate != null && substate.SubstateCode == code);
    }

    /// <summary>
    /// Null when the substate is unknown, so callers fall back to the code.
    /// </summary>
    internal static string GetSubstateLabel(string code, WorkflowContext workflowContext)
    {
        return GetSubstate(code, workflowContext)?.SubstateLabel;
    }

    internal static List<string> GetSubstateFamilyCodes(string code, WorkflowContext workflowContext)
    {
        var substate = GetSubstate(code, workflowContext);
        if (substate == null || substate.Families.IsCollectionNullOrEmpty())
            return new List<string>();
        return substate.Families.Select(family => family.Code).ToList();
    }

    /// <summary>
    /// The DispatchMobile order state code ("EMIS", "AFFECTE", "PRISE", "LIVRE", "ANNUL") of a
    /// dock order state; a state with no such code keeps its own name, no state gives null.
    /// </summary>
    internal static string ToDispatchMobileType(OrderState? state)
    {
        if (!state.HasValue)
            return null;
        switch (state.Value)
        {
            case OrderState.Recorded:
                return "EMIS";
            case OrderState.Assigned:
                return "AFFECTE";
            case OrderState.Loaded:
            case OrderState.InTransit:
                return "PRISE";
            case OrderState.Completed:
            case OrderState.Shipped:
                return "LIVRE";
            case OrderState.Excluded:
                return "ANNUL";
            default:
                return state.Value.ToString();
        }
    }

    /// <summary>
    /// The driver's transports as order view models. With useContext, the transports the current
    /// frame works on (its entities) are used when there are some; otherwise the cached ones.
    /// </summary>
    internal static WorkflowResponse<List<OrderViewModel>> LoadTransports(bool useContext, WorkflowContext workflowContext)
    {
        if (useContext && workflowContext.GetCurrentFrame()?.GetEntities() is TorreRix.Engine.RequestAndOperation.DispatchMobile.DispatchMobileEntities entities
            && !entities.Missions.IsCollectionNullOrEmpty())
            return new WorkflowResponse<List<OrderViewModel>> { Succeeded = true, Data = entities.Missions.Select(mission => new OrderViewModel(mission, workflowContext)).ToList() };

        var driver = MobileDispatchHelpers.GetDriverContext(workflowContext);
        if (driver?.Cache == null)
            return new WorkflowResponse<List<OrderViewModel>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };

        var transports = driver.Cache.Ordres.Values.Where(mission => mission != null)
            .Select(mission => new OrderViewModel(mission, workflowContext)).ToList();
        return new WorkflowResponse<List<OrderViewModel>> { Succeeded = true, Data = transports };
    }
}

/// <summary>
/// Customer lookups of the view models.
/// </summary>
internal static partial class RequestApiRegistry
{
    /// <summary>
    /// How a customer's orders are referred to: the customer's label in the driver's cache, or the
    /// code when the customer is not cached.
    /// </summary>
    internal static string GetCustomerOrderRefs(string customerCode, WorkflowContext workflowContext)
    {
        var customer = customerCode.GetCustomerById(workflowContext);
        return customer != null && !customer.Label.IsNullOrWhiteSpace() ? customer.Label : customerCode;
    }
}

namespace TorreRix.Engine
{
    /// <summary>
    /// Geolocation caches of the signed-in driver's missions.
    /// </summary>
    internal static partial class PackageStorage
    {
        /// <summary>
        /// The cache kept for the mission; null when there is none (it is never created here).
        /// </summary>
        internal static MissionGeolocationCache GetMissionGeolocationCache(int missionId, WorkflowContext workflowContext)
        {
            var caches = MobileDispatchHelpers.GetDriverContext(workflowContext)?.MissionGeolocationCaches;
            return caches != null && caches.ContainsKey(missionId) ? caches[missionId] : null;
        }

        internal static MissionGeolocationCache GetGeolocationCache(int missionId, WorkflowContext workflowContext)
        {
            return GetMissionGeolocationCache(missionId, workflowContext);
        }
    }

    /// <summary>
    /// Package natures and package lists of the view models.
    /// </summary>
    internal static partial class OrderHelpers
    {
        /// <summary>
        /// The cached package nature of that id, else of that code; Data is null when none matches,
        /// the response fails when no driver is signed in.
        /// </summary>
        internal static WorkflowResponse<PackageNature> GetPackageNatureForType(int idType, string type, WorkflowContext workflowContext)
        {
            var natures = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.NaturesColis;
            if (natures == null)
                return new WorkflowResponse<PackageNature> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
            var nature = natures.ContainsKey(idType) ? natures[idType] : natures.Values.FirstOrDefault(item => item != null && !type.IsNullOrWhiteSpace() && item.PackageCode == type);
            return new WorkflowResponse<PackageNature> { Succeeded = true, Data = nature };
        }

        /// <summary>
        /// Every package line of the driver's transports (with useContext, of the transports the
        /// current frame works on when there are some).
        /// </summary>
        internal static WorkflowResponse<List<PackageViewModel>> GetAllPackages(bool useContext, WorkflowContext workflowContext)
        {
            IEnumerable<Mission> missions = null;
            if (useContext && workflowContext.GetCurrentFrame()?.GetEntities() is TorreRix.Engine.RequestAndOperation.DispatchMobile.DispatchMobileEntities entities
                && !entities.Missions.IsCollectionNullOrEmpty())
                missions = entities.Missions;
            if (missions == null)
            {
                var driver = MobileDispatchHelpers.GetDriverContext(workflowContext);
                if (driver?.Cache == null)
                    return new WorkflowResponse<List<PackageViewModel>> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };
                missions = driver.Cache.Ordres.Values;
            }

            var packages = new List<PackageViewModel>();
            foreach (var mission in missions.Where(item => item != null && item.Packages != null))
                foreach (var package in mission.Packages.Where(item => item != null))
                    packages.Add(new PackageViewModel(false, SourceColisageEnum.Ordre, mission, package, workflowContext));
            return new WorkflowResponse<List<PackageViewModel>> { Succeeded = true, Data = packages };
        }
    }

    /// <summary>
    /// Codes the workflow entered in a frame for the action under way.
    /// </summary>
    internal static partial class SubstateResolver
    {
        /// <summary>
        /// Substate entered for a pickup, a delivery, or any other change of the order.
        /// </summary>
        internal static string GetSubstateCode(Frame frame)
        {
            if (frame == null)
                return null;
            var tag = frame.ActionARealiser == ActionARealiserEnum.EnleverOrdre ? ElementMetierEnum.CodeSousEtatEnlevement
                : frame.ActionARealiser == ActionARealiserEnum.LivrerOrdre ? ElementMetierEnum.CodeSousEtatLivraison
                : ElementMetierEnum.CodeSousEtatDivers;
            return frame.GetValue(null, tag).Data as string;
        }

        /// <summary>
        /// Package state entered for a package pickup, a package delivery, or any other package change.
        /// </summary>
        internal static string GetPackageStateCode(Frame frame)
        {
            if (frame == null)
                return null;
            var action = frame.ActionARealiser;
            var tag = action == ActionARealiserEnum.EnleverColis || action == ActionARealiserEnum.WaypointEnlevementColis ? ElementMetierEnum.CodeEtatHistoriqueColisEnlevement
                : action == ActionARealiserEnum.LivrerColis || action == ActionARealiserEnum.WaypointLivraisonColis ? ElementMetierEnum.CodeEtatHistoriqueColisLivraison
                : ElementMetierEnum.CodeEtatHistoriqueColisDivers;
            return frame.GetValue(null, tag).Data as string;
        }
    }

    /// <summary>
    /// Dates of mission points as the view models show them.
    /// </summary>
    internal static partial class AddressConverter
    {
        internal static DateTime GetLocalTime(Point point, WorkflowContext workflowContext)
        {
            return point.GetPlannedLocalDate(workflowContext);
        }

        internal static string GetFormattedDate(Point point, WorkflowContext workflowContext)
        {
            return point.FormatHourlyEntry(workflowContext);
        }
    }

    /// <summary>
    /// Address identity used to group points and addresses at the same place.
    /// </summary>
    internal static partial class AddressComparer
    {
        internal static string Hash(Address address)
        {
            if (address == null)
                return string.Empty;
            return MissionViewModelExtensions.AddressHash(address.Name, address.StreetNumber, address.Street, address.ZipCode, address.City, address.Country);
        }
    }
}
