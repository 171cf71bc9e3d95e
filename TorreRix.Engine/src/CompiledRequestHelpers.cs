using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.Tools;

/// <summary>
/// Sends the compiled requests of operations to their servers, operation after operation, through
/// the engine's request path (RequestDispatcher, then IPlatformSpecific.SendRequest). Each request
/// keeps its response; a failed request stops its operation (the next requests depend on it) and
/// is retried on a later send while it has retries left, or always after a network failure (see
/// WorkflowBackgroundWorker.IsRequestFinished).
/// </summary>
internal static class CompiledRequestHelpers
{
    /// <summary>
    /// Runs a sequence (the background worker's tick).
    /// </summary>
    internal static void RunSequence(OperationSequence sequence, WorkflowContext context)
    {
        sequence.Exec(context);
    }

    internal sealed class OperationSequence
    {
        private List<Operation> operations = new List<Operation>();
        private bool autoWait;
        private bool displayLoadingScreen;
        private bool queueRequests;
        private bool waitForCompletion = true;
        private bool engineFound = true;

        internal void Initialize(IEnumerable<Operation> value) => operations = value == null ? new List<Operation>() : value.ToList();

        /// <summary>
        /// The operations' engine is known to the worker; otherwise they are sent with another
        /// engine's context and their results are not applied to a screen.
        /// </summary>
        internal void SetEngineFound(bool value) => engineFound = value;

        internal void SetAutoWait(bool value) => autoWait = value;

        internal void SetDisplayLoadingScreen(bool value) => displayLoadingScreen = value;

        /// <summary>
        /// Requests are sent one after the other, in queue order.
        /// </summary>
        internal void SetQueueRequestsLikeOperatingSystemDo(bool value) => queueRequests = value;

        /// <summary>
        /// The caller waits for every request to be answered; otherwise the sending goes on in
        /// the background.
        /// </summary>
        internal void SetWaitForCompletion(bool value) => waitForCompletion = value;

        internal void Exec(WorkflowContext context)
        {
            if (waitForCompletion)
                SendAll(context);
            else
                Task.Run(() => SendAll(context));
        }

        private void SendAll(WorkflowContext context)
        {
            foreach (var operation in operations)
            {
                if (operation == null || operation.CompiledRequestList == null)
                    continue;
                foreach (var request in operation.CompiledRequestList)
                {
                    if (WorkflowBackgroundWorker.IsRequestFinished(request) && request.workflowResponse != null)
                        continue;
                    var response = Send(request, context);
                    request.workflowResponse = response;
                    if (!response.Succeeded)
                    {
                        if (!response.IsNetworkError && request.LeftRetry.HasValue)
                            request.LeftRetry = request.LeftRetry - 1;
                        break;
                    }
                }
            }
        }

        private IWorkflowResponse Send(CompiledRequest request, WorkflowContext context)
        {
            var call = new RequestDispatcher.WebServiceCall();
            call.SetUrl((DispatchApiRoutes.BaseUrlOf(request.RequestApiDestination, context) ?? string.Empty).TrimEnd('/') + "/");
            call.SetPath(request.Method);
            call.SetMethod(HttpRequestParameter.PostHttpVerb);
            call.ContentType = HttpRequestParameter.JsonHttpContentType;
            call.SetTimeout(request.TimeoutSecond);
            var headers = new FlowDictionary<string, string>();
            if (request.Header != null)
            {
                foreach (var header in request.Header)
                    headers[header.Key] = header.Value;
            }

            call.SetHeaders(headers);
            var body = request.JsonRequest ?? JsonTools.Serialize(request.requestPayload, context);
            var dispatcher = new RequestDispatcher(new RequestDispatcher.ServiceParameter { Mode = request.RequestApiDestination, Debug = context.Engine.Options.Diagnostic.Debug });
            var http = dispatcher.SendRequest(call, displayLoadingScreen && autoWait, body, context) as IWorkflowResponse<TorreRix.Engine.Core.API.IHttpResponseWrapper<string>>;
            if (http == null || !http.Succeeded || http.Data == null)
            {
                var failed = new WorkflowResponse(false) { IsNetworkError = http == null || http.IsNetworkError || http.Data == null, ApiRequest = body };
                if (http != null)
                {
                    failed.Error = http.Error;
                    failed.UserFriendlyErrorMessage = http.UserFriendlyErrorMessage;
                }

                return failed;
            }

            if (http.Data.StatusCode != HttpStatusCode.OK)
            {
                return new WorkflowResponse(false)
                {
                    IsServerError = true,
                    IsBadCredentialError = http.Data.StatusCode == HttpStatusCode.Unauthorized,
                    UserFriendlyErrorMessage = string.IsNullOrWhiteSpace(http.Data.Content) ? http.Data.ReasonPhrase : http.Data.Content,
                    ApiRequest = body,
                    ApiResponse = http.Data.Content
                };
            }

            return new WorkflowResponse(true) { ApiRequest = body, ApiResponse = http.Data.Content };
        }
    }
}
