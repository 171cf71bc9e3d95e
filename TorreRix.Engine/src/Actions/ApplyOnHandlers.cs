using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;
using WebPackage = TorreRix.Engine.API.DispatchWeb.Package;
using WebPackageReference = TorreRix.Engine.API.DispatchWeb.PackageReference;
using Shipment = TorreRix.Engine.API.DispatchWeb.Shipment;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// ApplyOnPackages / ApplyOnTransports: each field named in BusinessObjectsToChange takes the
    /// value the current frame holds for it; the packages (PackageId, blank = all of the frame) or
    /// transports (TransportIds, or the one being created) get it and become the frame's entities.
    /// DispatchMobile sends the changed fields of created transports at once (UpdateMissionPackages,
    /// UpdateMissionFields); DispatchWeb keeps them on the shipment, which carries them to the server.
    /// </summary>
    internal static class FrameFieldValues
    {
        internal static string Text(ElementMetierEnum element, WorkflowContext context)
        {
            var frame = context.GetCurrentFrame();
            var value = frame == null ? null : frame.GetValue(context, element);
            return value != null && value.Succeeded && value.Data != null ? Convert.ToString(value.Data, CultureInfo.InvariantCulture) : null;
        }

        internal static double? Number(ElementMetierEnum element, WorkflowContext context)
        {
            FlowNumeric number = Text(element, context).ToFlowNumeric(false, context);
            return number == null ? (double?)null : (double)number;
        }

        internal static DateTime? Date(ElementMetierEnum element, WorkflowContext context)
        {
            DateTime date;
            return DateTime.TryParse(Text(element, context), CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        /// <summary>
        /// Runs set for each element the action names, in the order given; true when one ran.
        /// </summary>
        internal static bool Apply(Func<ElementMetierEnum, bool> named, WorkflowContext context, params (ElementMetierEnum Element, Action<ElementMetierEnum> Set)[] fields)
        {
            bool applied = false;
            foreach (var field in fields.Where(f => named(f.Element)))
            {
                field.Set(field.Element);
                applied = true;
            }

            return applied;
        }

        internal static WorkflowResponse<IEntities> NotFound(WorkflowContext context)
        {
            return new WorkflowResponse<IEntities> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("MobileDispatchActions_DataNotFound", context) };
        }

        internal static List<T> Selected<T>(IEnumerable<T> items, ProcessAction action, string ids, Func<T, string> id, WorkflowContext context)
        {
            var wanted = WorkflowEngine.ReplaceTagsInternal(context, ids, action.DataSource).SplitStrings(',', true, true);
            return (items ?? new List<T>()).Where(i => i != null && (wanted.Count == 0 || wanted.Contains(id(i)))).ToList();
        }
    }

    internal static class WebPackageApply
    {
        /// <summary>
        /// DispatchWeb: the packages of the frame's shipments.
        /// </summary>
        internal static WorkflowResponse<IEntities> ApplyOnWebPackages(ApplyOnPackages action, WorkflowContext context)
        {
            var entities = context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
            var packages = FrameFieldValues.Selected(entities?.WebPackages, action, action.PackageId, p => p.InternalPackageId.ToString(CultureInfo.InvariantCulture), context);
            if (packages.Count == 0)
                return FrameFieldValues.NotFound(context);
            WorkflowResponse<Size> size = action.MatchesBusinessObject(ElementMetierEnum.QuantiteUniteEncombrement) ? SizeSettingsValues.Read(action, action, context) : null;
            if (size != null && !size.Succeeded)
                return new WorkflowResponse<IEntities>(size);
            foreach (WebPackage package in packages)
            {
                FrameFieldValues.Apply(action.MatchesBusinessObject, context,
                    (ElementMetierEnum.QuantiteDeColis, e => package.NumberOfPackage = (int)(FrameFieldValues.Number(e, context) ?? package.NumberOfPackage)),
                    (ElementMetierEnum.CodeABarres, e => package.Barcode = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributCodeABarres, e => package.Barcode = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.ReferencesColis, e => package.PackageReferences = (FrameFieldValues.Text(e, context) ?? string.Empty).SplitStrings('¤', true, true).ConvertAll(v => new WebPackageReference { Value = v })),
                    (ElementMetierEnum.QuantiteUniteEncombrement, e => package.PackageUnitsByQuantity = SizeSettingsValues.Apply(package.PackageUnitsByQuantity, size.Data)),
                    (ElementMetierEnum.AttributHauteur, e => package.Height = FrameFieldValues.Number(e, context) ?? package.Height),
                    (ElementMetierEnum.AttributLongueur, e => package.Length = FrameFieldValues.Number(e, context) ?? package.Length),
                    (ElementMetierEnum.AttributLargeur, e => package.Width = FrameFieldValues.Number(e, context) ?? package.Width),
                    (ElementMetierEnum.LibelleTypeColis, e => package.Name = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributCodeColis, e => package.PackageCode = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributColisReference1, e => SetReference(package, 0, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributColisReference2, e => SetReference(package, 1, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributColisReference3, e => SetReference(package, 2, FrameFieldValues.Text(e, context))));
            }

            var result = new DispatchWebEntities(context.Engine) { Shipments = entities.Shipments, WebPackages = packages };
            return new WorkflowResponse<IEntities> { Succeeded = true, Data = result };
        }

        private static void SetReference(WebPackage package, int index, string value)
        {
            package.PackageReferences = package.PackageReferences ?? new List<WebPackageReference>();
            while (package.PackageReferences.Count <= index)
                package.PackageReferences.Add(new WebPackageReference());
            package.PackageReferences[index].Value = value;
        }
    }

    internal static class MobilePackageApply
    {
        /// <summary>
        /// DispatchMobile: the packages of the frame; those of created transports are sent by
        /// transport (UpdateMissionPackages) when a field changed, or always with AlwaysCreateOperation.
        /// </summary>
        internal static WorkflowResponse<IEntities> ApplyOnMobilePackages(ApplyOnPackages action, WorkflowContext context)
        {
            var entities = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
            var packages = FrameFieldValues.Selected(entities?.Packages, action, action.PackageId, p => p.Id.ToString(CultureInfo.InvariantCulture), context);
            if (packages.Count == 0)
                return FrameFieldValues.NotFound(context);
            WorkflowResponse<Size> size = action.MatchesBusinessObject(ElementMetierEnum.QuantiteUniteEncombrement) ? SizeSettingsValues.Read(action, action, context) : null;
            if (size != null && !size.Succeeded)
                return new WorkflowResponse<IEntities>(size);
            bool changed = false;
            foreach (TorreRix.Engine.API.DispatchMobile.Package package in packages)
            {
                changed |= FrameFieldValues.Apply(action.MatchesBusinessObject, context,
                    (ElementMetierEnum.QuantiteDeColis, e => package.Quantity = FrameFieldValues.Number(e, context) ?? package.Quantity),
                    (ElementMetierEnum.CodeABarres, e => package.BarCode = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributCodeABarres, e => package.BarCode = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.ReferencesColis, e => package.PackageReferences = (FrameFieldValues.Text(e, context) ?? string.Empty).SplitStrings('¤', true, true).Select((v, i) => new PackageReference { Index = i, Value = v }).ToList()),
                    (ElementMetierEnum.QuantiteUniteEncombrement, e => package.Sizes = SizeSettingsValues.Apply(package.Sizes, size.Data)),
                    (ElementMetierEnum.AttributHauteur, e => package.Height = FrameFieldValues.Number(e, context) ?? package.Height),
                    (ElementMetierEnum.AttributLongueur, e => package.Length = FrameFieldValues.Number(e, context) ?? package.Length),
                    (ElementMetierEnum.AttributLargeur, e => package.Width = FrameFieldValues.Number(e, context) ?? package.Width),
                    (ElementMetierEnum.LibelleTypeColis, e => package.Type = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributCodeColis, e => package.Code = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributColisReference1, e => SetReference(package, 0, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributColisReference2, e => SetReference(package, 1, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributColisReference3, e => SetReference(package, 2, FrameFieldValues.Text(e, context))));
            }

            if (changed || action.AlwaysCreateOperation)
            {
                foreach (var transport in packages.Where(p => p.TransportId > 0).GroupBy(p => p.TransportId))
                {
                    IWorkflowResponse response = MobileDispatchHelpers.SendRequest(new UpdateMissionPackagesRequest { InternalMissionId = transport.Key, Packages = transport.ToList() }, false, context);
                    if (!response.Succeeded)
                        return new WorkflowResponse<IEntities>(response);
                }
            }

            IDispatchMobileEntities result = new DispatchMobileEntities(context.Engine) { Missions = entities.Missions, Packages = packages };
            return new WorkflowResponse<IEntities> { Succeeded = true, Data = result };
        }

        private static void SetReference(TorreRix.Engine.API.DispatchMobile.Package package, int index, string value)
        {
            package.PackageReferences = package.PackageReferences ?? new List<PackageReference>();
            PackageReference reference = package.PackageReferences.FirstOrDefault(r => r.Index == index);
            if (reference == null)
                package.PackageReferences.Add(reference = new PackageReference { Index = index });
            reference.Value = value;
        }
    }

    internal static class MobileTransportApply
    {
        /// <summary>
        /// DispatchMobile: the transports of TransportIds (MissionLoader), or the frame's one being
        /// created; the changed fields of created ones are sent (UpdateMissionFields).
        /// </summary>
        internal static WorkflowResponse<IEntities> ApplyOnMobileTransports(WorkflowContext context, ApplyOnTransports action)
        {
            WorkflowResponse<List<Mission>> missions = MissionLoader.GetMissions(action, action.ApplyOnMissionBeingCreated ? null : action.TransportIds, context);
            if (!missions.Succeeded)
                return new WorkflowResponse<IEntities>(missions);
            var selected = missions.Data.Where(m => action.ApplyOnMissionBeingCreated ? m.InternalMissionID <= 0 : m.InternalMissionID > 0).ToList();
            if (selected.Count == 0)
                return FrameFieldValues.NotFound(context);
            foreach (Mission mission in selected)
            {
                var request = new RequestUpdateMissionFields { InternalOrderId = mission.InternalMissionID, ListOfUpdateToApply = new List<RequestUpdateMissionFields.MissionFieldEnum>() };
                mission.PickedUpPoint = mission.PickedUpPoint ?? new Point();
                mission.DeliveryPoint = mission.DeliveryPoint ?? new Point();
                FrameFieldValues.Apply(action.MatchesBusinessObject, context,
                    (ElementMetierEnum.AttributReference1, e => request.Reference1 = mission.Reference1Value = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.Reference1, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributReference2, e => request.Reference2 = mission.Reference2Value = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.Reference2, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributReference3, e => request.Reference3 = mission.Reference3Value = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.Reference3, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.AttributRecepisse, e => request.Receipt = mission.Receipt = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.Receipt, FrameFieldValues.Text(e, context))),
                    (ElementMetierEnum.DatePrevuEnlevement, e => request.PickupPointPlannedActionDate = mission.PickedUpPoint.PlannedActionDate = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.PickupPointPlannedActionDate, FrameFieldValues.Date(e, context) ?? mission.PickedUpPoint.PlannedActionDate)),
                    (ElementMetierEnum.DatePrevuLivraison, e => request.DeliveryPointPlannedActionDate = mission.DeliveryPoint.PlannedActionDate = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.DeliveryPointPlannedActionDate, FrameFieldValues.Date(e, context) ?? mission.DeliveryPoint.PlannedActionDate)),
                    (ElementMetierEnum.ConditionHoraireEnlevement, e => request.PickupPointPlannedActionDateCondition = mission.PickedUpPoint.PlannedActionDateCondition = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.PickupPointPlannedActionDateCondition, Condition(e, mission.PickedUpPoint.PlannedActionDateCondition, context))),
                    (ElementMetierEnum.ConditionHoraireLivraison, e => request.DeliveryPointPlannedActionDateCondition = mission.DeliveryPoint.PlannedActionDateCondition = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.DeliveryPointPlannedActionDateCondition, Condition(e, mission.DeliveryPoint.PlannedActionDateCondition, context))),
                    (ElementMetierEnum.AttributDateEtHeureFinEnlevement, e => request.PickupPointPlannedEndActionDate = mission.PickedUpPoint.PlannedEndActionDate = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.PickupPointPlannedEndActionDate, FrameFieldValues.Date(e, context))),
                    (ElementMetierEnum.AttributDateEtHeureFinLivraison, e => request.DeliveryPointPlannedEndActionDate = mission.DeliveryPoint.PlannedEndActionDate = Changed(request, RequestUpdateMissionFields.MissionFieldEnum.DeliveryPointPlannedEndActionDate, FrameFieldValues.Date(e, context))));
                if (mission.InternalMissionID > 0 && (request.ListOfUpdateToApply.Count > 0 || action.AlwaysCreateOperation))
                {
                    IWorkflowResponse response = MobileDispatchHelpers.SendRequest(request, false, context);
                    if (!response.Succeeded)
                        return new WorkflowResponse<IEntities>(response);
                }
            }

            IDispatchMobileEntities result = new DispatchMobileEntities(context.Engine) { Missions = selected };
            return new WorkflowResponse<IEntities> { Succeeded = true, Data = result };
        }

        private static T Changed<T>(RequestUpdateMissionFields request, RequestUpdateMissionFields.MissionFieldEnum field, T value)
        {
            request.ListOfUpdateToApply.Add(field);
            return value;
        }

        private static RelDate Condition(ElementMetierEnum element, RelDate current, WorkflowContext context)
        {
            RelDate condition;
            return Enum.TryParse(FrameFieldValues.Text(element, context), true, out condition) ? condition : current;
        }
    }

    internal static class WebShipmentApply
    {
        /// <summary>
        /// DispatchWeb: the shipments the action names (ShipmentHelpers) get the references and the
        /// receipt; a shipment holds no planned dates or time conditions of its own.
        /// </summary>
        internal static WorkflowResponse<IEntities> ApplyOnWebShipments(WorkflowContext context, ApplyOnTransports action)
        {
            WorkflowResponse<List<Shipment>> shipments = ShipmentHelpers.GetActionShipments(action, context);
            if (!shipments.Succeeded)
                return new WorkflowResponse<IEntities>(shipments);
            if (shipments.Data.Count == 0)
                return FrameFieldValues.NotFound(context);
            foreach (Shipment shipment in shipments.Data)
            {
                FrameFieldValues.Apply(action.MatchesBusinessObject, context,
                    (ElementMetierEnum.AttributReference1, e => shipment.Reference1 = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributReference2, e => shipment.Reference2 = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributReference3, e => shipment.Reference3 = FrameFieldValues.Text(e, context)),
                    (ElementMetierEnum.AttributRecepisse, e => shipment.ReceiptNumber = FrameFieldValues.Text(e, context)));
            }

            var result = new DispatchWebEntities(context.Engine) { Shipments = shipments.Data };
            return new WorkflowResponse<IEntities> { Succeeded = true, Data = result };
        }
    }
}
