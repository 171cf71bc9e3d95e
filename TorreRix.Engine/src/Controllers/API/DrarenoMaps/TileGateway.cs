using System;
using System.Net;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Controllers.API.DrarenoMaps
{
    /// <summary>
    /// Sends the map server's tile calls (DrarenoMapsController) through the platform and reads the
    /// answer as bytes.
    /// </summary>
    internal sealed class TileGateway
    {
        /// <summary>
        /// Builds the call with buildCall and sends it (GET by the call's own method); the answer's
        /// data is the image's bytes (a status other than 200 is a server refusal).
        /// </summary>
        internal IWorkflowResponseData Execute(Func<RequestDispatcher.WebServiceCall> buildCall, WorkflowContext workflowContext)
        {
            if (buildCall == null)
                throw new ArgumentNullException(nameof(buildCall));
            var call = buildCall();
            call.TypeOfResult = typeof(byte[]);
            var dispatcher = new RequestDispatcher(new RequestDispatcher.ServiceParameter { Mode = RequestApiDestinationEnum.DrarenoMaps });
            var http = dispatcher.SendRequest(call, false, workflowContext) as IWorkflowResponse<IHttpResponseWrapper<byte[]>>;
            if (http == null)
                return new WorkflowResponse<byte[]> { Succeeded = false, IsNetworkError = true };
            if (!http.Succeeded || http.Data == null)
                return new WorkflowResponse<byte[]>(http) { Succeeded = false };
            if (http.Data.StatusCode != HttpStatusCode.OK)
                return new WorkflowResponse<byte[]> { Succeeded = false, IsServerError = true, UserFriendlyErrorMessage = http.Data.ReasonPhrase };
            return new WorkflowResponse<byte[]> { Succeeded = true, Data = http.Data.Content };
        }

        /// <summary>
        /// The map server's address from the workflow's options (DrarenoMaps.DrarenoMapsUrl).
        /// </summary>
        internal static string GetDrarenoMapsCacheTileUrl(WorkflowContext workflowContext)
        {
            return workflowContext.Engine.Options.DrarenoMaps.DrarenoMapsUrl;
        }
    }
}
