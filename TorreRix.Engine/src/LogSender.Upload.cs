using System;
using System.Globalization;
using System.Text;
using TorreRix.Engine;

/// <summary>
/// The engine's logs for the store: the messages the workflow adds (Logger action) and the errors
/// of failed responses are kept in a buffer (the store's logs); a send uploads them, with the
/// platform's log file for a full send, to the store's SendLogs route.
/// </summary>
internal sealed partial class LogSender
{
    private readonly object _sync = new object();

    internal void AddApplicationLog(string message, WorkflowContext workflowContext)
    {
        lock (_sync)
            _logBuffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0:u} {1}", DateTime.UtcNow, message));
        WorkflowEngine.PlatformSpecific.LogInfo(workflowContext, message);
    }

    /// <summary>
    /// Keeps a failed response's message (with its flow trace) for the next send.
    /// </summary>
    internal void SendLogErroring(IWorkflowResponse response, WorkflowContext workflowContext)
    {
        AddApplicationLog(response.GetErrorMessage(workflowContext), workflowContext);
    }

    /// <summary>
    /// Uploads the kept messages; they are dropped once the store took them.
    /// </summary>
    internal IWorkflowResponse SendDispatchStoreLogsAsync(WorkflowContext workflowContext, bool autoWaitScreen)
    {
        string logs;
        lock (_sync)
            logs = _logBuffer.ToString();
        var response = Upload(logs, autoWaitScreen, workflowContext);
        if (response.Succeeded)
        {
            lock (_sync)
                _logBuffer.Clear();
        }

        return response;
    }

    /// <summary>
    /// Uploads the platform's log archive (GetLogsFile gives the path of the file it made; the kept
    /// messages went to the platform's log too).
    /// </summary>
    internal static IWorkflowResponse SendAllLogsAsync(WorkflowContext workflowContext, bool autoWaitScreen)
    {
        var file = WorkflowEngine.PlatformSpecific.GetLogsFile(workflowContext);
        if (file == null || !file.Succeeded)
            return (IWorkflowResponse)file ?? new WorkflowResponse(false);
        return Upload(null, autoWaitScreen, workflowContext, "SendLogs", file.Data);
    }

    /// <summary>
    /// Uploads the engine's pending operations (as the database keeps them, in JSON) for support.
    /// </summary>
    internal static IWorkflowResponse SendOperationCache(WorkflowEngine engine, bool waitScreen)
    {
        var context = Extension.CreateWorkflowContext(engine, true, engine.ScreenController.CurrentScreenId);
        var pending = WorkflowEngine.DataBase.LoadPendingRequests(engine.Options.CodeLicence, engine.Workflow.Nom, context);
        if (pending == null || !pending.Succeeded)
            return (IWorkflowResponse)pending ?? new WorkflowResponse(false);
        return Upload(TorreRix.Engine.Tools.JsonTools.Serialize(pending.Data, context), waitScreen, context, "SendOperationCache");
    }

    private static IWorkflowResponse Upload(string logs, bool autoWaitScreen, WorkflowContext workflowContext, string route = "SendLogs", string filePath = null)
    {
        var storeUrl = (workflowContext.Engine.Options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
        var response = filePath != null
            ? WorkflowEngine.PlatformSpecific.UploadFileMultipart(new HttpFileUploadRequestParameter { Url = storeUrl + route, HttpMethod = HttpRequestParameter.PostHttpVerb, LocalPath = filePath, WaitScreenWithCancelButton = autoWaitScreen, MultipartFormDataParameterName = "logs" }, workflowContext)
            : WorkflowEngine.PlatformSpecific.UploadBytesMultipart(new HttpRawUploadRequestParameter
        {
            Url = storeUrl + route,
            HttpMethod = HttpRequestParameter.PostHttpVerb,
            Bytes = Encoding.UTF8.GetBytes(logs ?? string.Empty),
            WaitScreenWithCancelButton = autoWaitScreen,
            MultipartFormDataParameterName = "logs"
        }, workflowContext);
        if (response == null || !response.Succeeded || response.Data == null)
            return (IWorkflowResponse)response ?? new WorkflowResponse(false) { IsNetworkError = true };
        if (response.Data.StatusCode != System.Net.HttpStatusCode.OK)
            return new WorkflowResponse(false) { IsServerError = true, UserFriendlyErrorMessage = response.Data.Content, ApiResponse = response.Data.Content };
        return new WorkflowResponse(true);
    }
}
