using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;
using WebPackage = TorreRix.Engine.API.DispatchWeb.Package;
using UnitQuantity = TorreRix.Engine.API.DispatchWeb.UnitQuantity;

/// <summary>
/// SetPackagesSize / SetTransportsSize: the size (SizeUnitCode, SizeUnitQuantity, tags replaced)
/// replaces the one of the same unit on each package or transport, or is added.
/// </summary>
internal static class SizeSettingsValues
{
    internal static WorkflowResponse<Size> Read(ISizeSettings settings, ProcessAction action, WorkflowContext context)
    {
        string quantityText = WorkflowEngine.ReplaceTagsInternal(context, settings.SizeUnitQuantity, action.DataSource);
        FlowNumeric quantity = quantityText.ToFlowNumeric(false, context);
        if (quantity == null)
        {
            return new WorkflowResponse<Size> { Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} invalide.", context), quantityText) };
        }

        return new WorkflowResponse<Size>
        {
            Succeeded = true,
            Data = new Size { Unit = WorkflowEngine.ReplaceTagsInternal(context, settings.SizeUnitCode, action.DataSource), Quantity = (double)quantity, IsTotalValue = settings.IsTotalSize }
        };
    }

    internal static List<Size> Apply(List<Size> sizes, Size size)
    {
        sizes = sizes ?? new List<Size>();
        sizes.RemoveAll(s => s != null && s.Unit == size.Unit);
        sizes.Add(new Size { Unit = size.Unit, Quantity = size.Quantity, IsTotalValue = size.IsTotalValue });
        return sizes;
    }

    internal static List<UnitQuantity> Apply(List<UnitQuantity> sizes, Size size)
    {
        sizes = sizes ?? new List<UnitQuantity>();
        sizes.RemoveAll(s => s != null && s.Unit == size.Unit);
        sizes.Add(new UnitQuantity { Unit = size.Unit, Quantity = size.Quantity });
        return sizes;
    }
}

internal static class WebPackageActions
{
    /// <summary>
    /// The packages of the current frame's shipments get the size; they go to the server with the shipment.
    /// </summary>
    internal static IWorkflowResponse SetPackagesSize(WorkflowContext context, SetPackagesSize action)
    {
        WorkflowResponse<Size> size = SizeSettingsValues.Read(action, action, context);
        if (!size.Succeeded)
            return size;
        var entities = context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
        foreach (WebPackage package in entities?.WebPackages ?? new List<WebPackage>())
        {
            package.PackageUnitsByQuantity = SizeSettingsValues.Apply(package.PackageUnitsByQuantity, size.Data);
        }

        return new WorkflowResponse { Succeeded = true };
    }
}

internal static class MobilePackageActions
{
    /// <summary>
    /// The packages of the current frame get the size, then are sent by transport (UpdateMissionPackages).
    /// </summary>
    internal static IWorkflowResponse SetPackagesSize(WorkflowContext context, SetPackagesSize action)
    {
        WorkflowResponse<Size> size = SizeSettingsValues.Read(action, action, context);
        if (!size.Succeeded)
            return size;
        var packages = (context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities)?.Packages ?? new List<TorreRix.Engine.API.DispatchMobile.Package>();
        foreach (var package in packages)
        {
            package.Sizes = SizeSettingsValues.Apply(package.Sizes, size.Data);
        }

        foreach (var transport in packages.GroupBy(p => p.TransportId))
        {
            IWorkflowResponse response = MobileDispatchHelpers.SendRequest(new UpdateMissionPackagesRequest { InternalMissionId = transport.Key, Packages = transport.ToList() }, false, context);
            if (!response.Succeeded)
                return response;
        }

        return new WorkflowResponse { Succeeded = true };
    }
}

internal static class UnitQuantityClosures
{
    /// <summary>
    /// The shipments the action names (ShipmentHelpers) get the size in their totals by unit.
    /// </summary>
    internal static IWorkflowResponse SetTransportsSize(WorkflowContext context, SetTransportsSize action)
    {
        WorkflowResponse<Size> size = SizeSettingsValues.Read(action, action, context);
        if (!size.Succeeded)
            return size;
        var shipments = ShipmentHelpers.GetActionShipments(action, context);
        if (!shipments.Succeeded)
            return shipments;
        foreach (Shipment shipment in shipments.Data)
        {
            shipment.TotalSizeByUnit = SizeSettingsValues.Apply(shipment.TotalSizeByUnit, size.Data);
        }

        return new WorkflowResponse { Succeeded = true };
    }
}

internal static partial class SizeCapture
{
    /// <summary>
    /// The transports the action names (MissionLoader) get the size, then their sizes are sent
    /// (UpdateMissionFields, TotalSizes).
    /// </summary>
    internal static IWorkflowResponse SetTransportsSize(WorkflowContext context, SetTransportsSize action)
    {
        WorkflowResponse<Size> size = SizeSettingsValues.Read(action, action, context);
        if (!size.Succeeded)
            return size;
        var missions = MissionLoader.GetMissions(action, action.TransportIds, context);
        if (!missions.Succeeded)
            return missions;
        foreach (Mission mission in missions.Data)
        {
            mission.Sizes = SizeSettingsValues.Apply(mission.Sizes, size.Data);
            IWorkflowResponse response = MobileDispatchHelpers.SendRequest(new RequestUpdateMissionFields
            {
                InternalOrderId = mission.InternalMissionID,
                ListOfUpdateToApply = new List<RequestUpdateMissionFields.MissionFieldEnum> { RequestUpdateMissionFields.MissionFieldEnum.TotalSizes },
                TotalSizes = mission.Sizes
            }, false, context);
            if (!response.Succeeded)
                return response;
        }

        return new WorkflowResponse { Succeeded = true };
    }
}
