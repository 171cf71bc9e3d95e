using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// CreateMission on DispatchWeb, after a refused send: when the shipment being created (no Id
    /// yet) carries no duration (HourDurationPart and MinuteDurationPart both 0), the workflow's
    /// OnMissionWithoutDuration runs with that shipment and its answer is returned; any other refusal
    /// is returned as it came.
    /// </summary>
    internal static class WebMissionCreator
    {
        internal static IWorkflowResponse CreateMission(WorkflowContext context, IWorkflowResponse sendOperationResponse, CreateMission instructionSource)
        {
            var entities = context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
            var shipment = (entities?.Shipments ?? new List<API.DispatchWeb.Shipment>()).FirstOrDefault(s => s != null && !s.Id.HasValue);
            if (shipment == null || instructionSource.OnMissionWithoutDuration.IsNullOrWhiteSpace() || shipment.HourDurationPart != 0 || shipment.MinuteDurationPart != 0)
            {
                return sendOperationResponse;
            }

            return WorkflowEngine.Exec(instructionSource.OnMissionWithoutDuration, context, shipment);
        }
    }

    /// <summary>
    /// CreateMission on DispatchMobile, after a refused send: a DispatchMobile mission carries no
    /// duration, so no refusal is one of a mission without duration: the refusal is returned as it came.
    /// </summary>
    internal static class MobileMissionCreator
    {
        internal static IWorkflowResponse CreateMission(WorkflowContext context, IWorkflowResponse sendOperationResponse, CreateMission instructionSource)
        {
            return sendOperationResponse;
        }
    }

    /// <summary>
    /// ReplaceTransportService on DispatchWeb: the shipments the action names (ShipmentHelpers)
    /// take the service code (tags replaced); the shipment carries it to the server.
    /// </summary>
    internal static class SetWebServiceTransportMethod
    {
        internal static IWorkflowResponse ProcessDispatchWeb(WorkflowContext context, string transportIds, ReplaceTransportService action)
        {
            var shipments = ShipmentHelpers.GetActionShipments(action, context);
            if (!shipments.Succeeded)
            {
                return shipments;
            }

            string serviceCode = WorkflowEngine.ReplaceTagsInternal(context, action.ServiceCode, action.DataSource);
            foreach (var shipment in shipments.Data)
            {
                shipment.ServiceCode = serviceCode;
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }

    /// <summary>
    /// ReplaceTransportService on DispatchMobile: the mission being created (no id yet) of the frame
    /// takes the service code, which CreateMission sends with it. No DispatchMobile request of this
    /// version changes the service of a created transport: that case is not supported.
    /// </summary>
    internal static class SetMobileDispatchDataProvider
    {
        internal static IWorkflowResponse ProcessDispatchMobile(WorkflowContext context, string transportIds, ReplaceTransportService action)
        {
            if (!action.ApplyOnMissionBeingCreated)
            {
                throw new NotSupportedException(nameof(action.ApplyOnMissionBeingCreated));
            }

            var missions = MissionLoader.GetMissions(action, null, context);
            if (!missions.Succeeded)
            {
                return missions;
            }

            string serviceCode = WorkflowEngine.ReplaceTagsInternal(context, action.ServiceCode, action.DataSource);
            foreach (Mission mission in missions.Data.Where(m => m.InternalMissionID <= 0))
            {
                mission.ServiceCode = serviceCode;
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
