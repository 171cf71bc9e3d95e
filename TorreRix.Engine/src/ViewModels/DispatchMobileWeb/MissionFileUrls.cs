using System;
using System.Globalization;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchWeb;

// Download links of the files listed by MissionFileViewModel: the call (server address, route
// from the DTO's name as DispatchApiRoutes gives it, file id in the query) and its rendering.

internal sealed partial class RequestDispatcher
{
    /// <summary>
    /// The address of the call: server, route and query string.
    /// </summary>
    internal string RenderActionUrl(WebServiceCall call)
    {
        return call.Url;
    }
}

internal static partial class MobileDispatchHelpers
{
    /// <summary>
    /// The DispatchMobile call that downloads a mission file: {server}/DownloadMissionFile?FileId={id}.
    /// </summary>
    internal static RequestDispatcher.WebServiceCall GetDownloadMissionFileProperties(MissionFile file, WorkflowContext workflowContext)
    {
        var call = new RequestDispatcher.WebServiceCall();
        call.SetUrl((DispatchApiRoutes.BaseUrlOf(RequestApiDestinationEnum.DispatchMobile, workflowContext) ?? string.Empty).TrimEnd('/') + "/");
        call.SetPath(DispatchApiRoutes.RouteOf(typeof(DownloadMissionFileRequest)));
        call.SetQueryString(string.Format(CultureInfo.InvariantCulture, "?FileId={0}", file.Id));
        return call;
    }
}

namespace TorreRix.Engine
{
    internal sealed partial class ActionRealiserMap
    {
        /// <summary>
        /// The DispatchWeb call that downloads a shipment's proof of delivery:
        /// {server}/ProofOfDelivery?DocID={id}&amp;TrackId={shipment}.
        /// </summary>
        internal RequestDispatcher.WebServiceCall GetProofOfDeliveryFileProperties(Shipment shipment, ProofOfDelivery file, WorkflowContext workflowContext)
        {
            var call = new RequestDispatcher.WebServiceCall();
            call.SetUrl((DispatchApiRoutes.BaseUrlOf(RequestApiDestinationEnum.DispatchWeb, workflowContext) ?? string.Empty).TrimEnd('/') + "/");
            call.SetPath(DispatchApiRoutes.RouteOf(typeof(ProofOfDelivery)));
            call.SetQueryString(string.Format(CultureInfo.InvariantCulture, "?DocID={0}&TrackId={1}", file.DocID, Uri.EscapeDataString(shipment.TrackId ?? string.Empty)));
            return call;
        }
    }
}
