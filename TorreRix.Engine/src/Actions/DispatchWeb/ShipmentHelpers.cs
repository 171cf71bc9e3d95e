using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// The shipments an orderer's action applies to: those of the current frame (its DispatchWeb
    /// entities), the one being created (no Id yet) with ApplyOnMissionBeingCreated, otherwise the
    /// created ones whose Id is in TransportIds (comma separated, tags replaced; blank = all).
    /// </summary>
    internal static class ShipmentHelpers
    {
        internal static WorkflowResponse<List<Shipment>> GetActionShipments<T>(T action, WorkflowContext context)
            where T : ProcessAction, ITransportMissionSettings
        {
            var entities = context.GetCurrentFrame() == null ? null : context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
            var ids = WorkflowEngine.ReplaceTagsInternal(context, action.TransportIds, action.DataSource).SplitStrings(',', true, true);
            var shipments = new List<Shipment>();
            foreach (var shipment in entities == null || entities.Shipments == null ? new List<Shipment>() : entities.Shipments)
            {
                if (action.ApplyOnMissionBeingCreated
                    ? !shipment.Id.HasValue
                    : shipment.Id.HasValue && (ids.Count == 0 || ids.Contains(shipment.Id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture))))
                {
                    shipments.Add(shipment);
                }
            }
            return new WorkflowResponse<List<Shipment>> { Succeeded = true, Data = shipments };
        }

        /// <summary>
        /// The created shipments the action names (the actions using it refuse ApplyOnMissionBeingCreated).
        /// </summary>
        internal static WorkflowResponse<List<Shipment>> GetShipmentsOrCreateMission<T>(T action, WorkflowContext context)
            where T : ProcessAction, ITransportMissionSettings
        {
            return GetActionShipments(action, context);
        }

        /// <summary>
        /// The server found no service matching the shipment's addresses.
        /// </summary>
        internal static bool ShouldAskForAddressDownload(this ComputePriceResponse response)
        {
            return response != null && response.Status == ResponseStatus.NoEquivalence;
        }
    }
}
