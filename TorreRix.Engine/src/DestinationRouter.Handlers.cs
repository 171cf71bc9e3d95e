using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;

/// <summary>
/// The check that scanned entities belong to a transport (CheckLastPackageEntities): routed by the
/// session's API (TorreRix.Engine.aef.cs Routes). Entities that carry no transport yet get their
/// associated transports searched (SearchTransportEntities, in the context when asked), as a scan
/// does; the check fails when none is found.
/// </summary>
internal static partial class DestinationRouter
{
    internal static IWorkflowResponse CheckIfEntitiesAssociatedToMission(IEntities entities, WorkflowContext context, bool useContext)
    {
        RouteHandler handler;
        var api = ApiDestinations2.GetPossibleApiDestinations(context).SafeFirstItem();
        if (!Routes.TryGetValue(api, out handler))
        {
            return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = api.ToString() };
        }

        return handler(entities, context, useContext);
    }

    internal static IWorkflowResponse SearchAssociated(RequestApiDestinationEnum api, IEntities entities, WorkflowContext context, bool useContext, System.Func<bool> found)
    {
        if (!found())
        {
            var search = new SearchTransportEntities { UseContext = useContext }.DispatchSearch(api, entities, context);
            if (!search.Succeeded)
            {
                return search;
            }
        }

        return found()
            ? new WorkflowResponse { Succeeded = true }
            : new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("PackageNotAssociatedToTransport", context) };
    }
}

internal static class DispatchMobileRequestHandler
{
    internal static IWorkflowResponse Handle(IEntities entities, WorkflowContext context, bool useContext)
    {
        var mobile = entities as IDispatchMobileEntities;
        return DestinationRouter.SearchAssociated(RequestApiDestinationEnum.DispatchMobile, entities, context, useContext, () => mobile != null && mobile.Missions != null && mobile.Missions.Any());
    }
}

internal static class DispatchWebRequestHandler
{
    internal static IWorkflowResponse Handle(IEntities entities, WorkflowContext context, bool useContext)
    {
        var web = entities as DispatchWebEntities;
        return DestinationRouter.SearchAssociated(RequestApiDestinationEnum.DispatchWeb, entities, context, useContext, () => web != null && web.Shipments != null && web.Shipments.Any());
    }
}
