using System.Globalization;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;

/// <summary>
/// NewTransportEntity on the mobile dispatch: a new transport entity holding one new transport
/// (the forced id, else a temporary id made on the device).
/// </summary>
internal static class TransportEntities
{
    internal static IEntities NewTransportEntity(WorkflowContext context, bool fillContextIds, string forcedTransportId, bool useAgencyCustomer)
    {
        var entities = new DispatchMobileEntities(context.Engine);
        entities.Missions.Add(new Mission { InternalMissionID = TransportOperationEntities.GetTransportId(context, forcedTransportId) });
        // The codes of the entities the frame holds are carried over.
        var current = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
        if (fillContextIds && current != null)
        {
            entities.CustomerCode = current.CustomerCode;
            entities.ServiceCode = current.ServiceCode;
            entities.AgencyCode = current.AgencyCode;
        }
        // The customer billed to: the first of the driver's customers.
        var agent = MobileDispatchHelpers.GetDriverContext(context);
        if (useAgencyCustomer && entities.CustomerCode.IsNullOrWhiteSpace() && agent?.Cache?.Clients != null)
        {
            entities.CustomerCode = agent.Cache.Clients.Keys.FirstOrDefault();
        }
        return entities;
    }
}

/// <summary>
/// NewTransportEntity on DispatchWeb: a new shipment entity holding one new shipment (the forced
/// id, else a temporary id made on the device).
/// </summary>
internal static class TransportOperationEntities
{
    internal static IEntities NewTransportOperationEntity(WorkflowContext context, bool fillContextIds, string forcedTransportId, bool useAgencyCustomer)
    {
        var entities = new DispatchWebEntities(context.Engine);
        entities.Shipments.Add(new TorreRix.Engine.API.DispatchWeb.Shipment { InternalId = GetTransportId(context, forcedTransportId) });
        // The codes of the entities the frame holds are carried over.
        var current = context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
        if (fillContextIds && current != null)
        {
            entities.CustomerCode = current.CustomerCode;
            entities.ServiceCode = current.ServiceCode;
            entities.AgencyCode = current.AgencyCode;
        }
        // The customer billed to: the first of the signed-in orderer's customers.
        var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
        if (useAgencyCustomer && entities.CustomerCode.IsNullOrWhiteSpace() && orderer != null && !orderer.OrdererCustomers.IsCollectionNullOrEmpty())
        {
            entities.CustomerCode = orderer.OrdererCustomers[0];
        }
        return entities;
    }

    internal static int GetTransportId(WorkflowContext context, string forcedTransportId)
    {
        int id;
        return int.TryParse(forcedTransportId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id : PatternMatcher.GetNewWorkMissionId(context);
    }
}
