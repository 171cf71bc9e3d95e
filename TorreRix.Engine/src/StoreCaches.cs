using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using TorreRix.Engine.API.DispatchStore.Request;
using TorreRix.Engine.API.DispatchStore.Response;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine
{
    /// <summary>
    /// The workflow updates of the store (DispatchStore, at the workflow's
    /// ApplicationStore.URLWebServiceDrarenoStore): the store is asked for a newer revision of the
    /// workflow under the device's licence codes (CheckWorkflowUpdate, route from the request's
    /// name); its answer lists the revision's files, the workflow file ("Workflow.xml") and the
    /// others (binaries), as addresses absolute or relative to the store's. A refusal of the store
    /// (its licence check among others) comes back as a failed response with its message. The last
    /// revision known of each workflow is kept.
    /// </summary>
    internal static class StoreCaches
    {
        private static readonly ConcurrentDictionary<string, int> KnownVersions = new ConcurrentDictionary<string, int>(StringComparer.Ordinal);

        /// <summary>
        /// The last revision known of a workflow (0 when none).
        /// </summary>
        internal static int SafeToInt(string workflowName)
        {
            int version;
            return workflowName != null && KnownVersions.TryGetValue(workflowName, out version) ? version : 0;
        }

        internal static void SetCurrentVersion(string workflowName, int version)
        {
            if (workflowName != null)
                KnownVersions[workflowName] = version;
        }

        /// <summary>
        /// Asks the store for a revision newer than the running one; Data is null when there is
        /// none.
        /// </summary>
        internal static IWorkflowResponse<WorkflowUpdate> DownloadWorkflowUpdate(WorkflowContext context)
        {
            var options = context.Engine.Options;
            return DownloadUpdate(context, options.CodeLicence, options.ApplicationStore.CodeLicenceWorkflow, context.Engine.Workflow.Nom, context.Engine.Workflow.IdRevision);
        }

        /// <summary>
        /// Writes the new revision's workflow file over the running workflow's.
        /// </summary>
        internal static IWorkflowResponse WritesWorkflowUpdate(IWorkflowResponse<WorkflowUpdate> update, WorkflowContext context)
        {
            return WorkflowEngine.PlatformSpecific.WriteLocalFile(Encoding.UTF8.GetBytes(update.Data.WorkflowContents ?? string.Empty), context.Engine.Workflow.Path, context);
        }

        /// <summary>
        /// Downloads the new revision's other files next to the workflow; the first failure stops.
        /// </summary>
        internal static IWorkflowResponse WritesBinaryFiles(WorkflowUpdate update, WorkflowContext context)
        {
            if (update.Files == null)
                return new WorkflowResponse(true);
            var directory = Path.GetDirectoryName(context.Engine.Workflow.Path) ?? string.Empty;
            foreach (var file in update.Files)
            {
                var response = WorkflowEngine.PlatformSpecific.DownloadFileLocally(new HttpFileDownloadRequestParameter { Url = file.DownloadUrl, Filename = Path.Combine(directory, file.Filename) }, context);
                if (response == null || !response.Succeeded)
                    return response ?? new WorkflowResponse(false);
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Downloads the workflow workflowName of the store (its last revision) into workflowPath;
        /// Data is true when a workflow was written.
        /// </summary>
        internal static IWorkflowResponse<bool> DownloadWorkflow(WorkflowEngine engine, string licenseCode, string workflowLicenseCode, string workflowName, string workflowPath)
        {
            var context = Extension.CreateWorkflowContext(engine, false, (string)null);
            var update = DownloadUpdate(context, licenseCode, workflowLicenseCode, workflowName, 0);
            if (!update.Succeeded)
                return new WorkflowResponse<bool>(update) { Succeeded = false };
            if (update.Data == null || update.Data.WorkflowContents == null)
                return new WorkflowResponse<bool> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("WorkflowFileCannotBeLoaded", context) };

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(workflowPath)));
            File.WriteAllText(workflowPath, update.Data.WorkflowContents, Encoding.UTF8);
            SetCurrentVersion(update.Data.WorkflowName, update.Data.WorkflowVersion);
            return new WorkflowResponse<bool> { Succeeded = true, Data = true };
        }

        private static IWorkflowResponse<WorkflowUpdate> DownloadUpdate(WorkflowContext context, string licenseCode, string workflowLicenseCode, string workflowName, int currentRevision)
        {
            var storeUrl = (context.Engine.Options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
            var platform = WorkflowEngine.PlatformSpecific;
            var request = new CheckWorkflowUpdateRequest
            {
                WorkflowName = workflowName,
                WorkflowRevisionId = currentRevision,
                License = licenseCode,
                WorkflowLicense = workflowLicenseCode,
                Device = platform.GetTerminalName(),
                DeviceType = platform.GetTerminalType(),
                Imei = platform.GetImei(),
                Imsi = platform.GetImsi()
            };

            var answer = Post<CheckWorkflowUpdateResponse>(storeUrl, request, context);
            if (!answer.Succeeded)
                return new WorkflowResponse<WorkflowUpdate>(answer) { Succeeded = false };
            var data = answer.Data;
            if (data == null || !data.Success)
            {
                return new WorkflowResponse<WorkflowUpdate>
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = data == null ? null : data.UserFriendlyErrorMessage,
                    ApiResponse = answer.ApiResponse
                };
            }

            SetCurrentVersion(data.NewWorkflowName ?? workflowName, data.NewWorkflowRevisionNumber);
            if (data.NewWorkflowRevisionNumber <= currentRevision)
                return new WorkflowResponse<WorkflowUpdate> { Succeeded = true };

            var update = new WorkflowUpdate
            {
                WorkflowName = data.NewWorkflowName ?? workflowName,
                WorkflowVersion = data.NewWorkflowRevisionNumber,
                Files = new List<WorkflowUpdate.UpdateFile>(),
                Engine = context.Engine
            };
            update.SetRequired(true);
            foreach (var name in data.WorkflowFileList ?? new List<string>())
            {
                var url = Uri.IsWellFormedUriString(name, UriKind.Absolute) ? name : storeUrl + name.TrimStart('/');
                var fileName = Path.GetFileName(new Uri(url).AbsolutePath);
                if (string.Equals(fileName, Workflow.WorkflowFileName, StringComparison.OrdinalIgnoreCase))
                {
                    var contents = platform.GetOnlineContents(new HttpRequestParameter { Url = url });
                    if (contents == null || !contents.Succeeded || contents.Data == null)
                        return new WorkflowResponse<WorkflowUpdate>(contents ?? new WorkflowResponse<IHttpResponseWrapper<string>>()) { Succeeded = false };
                    update.WorkflowContents = contents.Data.Content;
                }
                else
                {
                    update.Files.Add(new WorkflowUpdate.UpdateFile { Filename = fileName, DownloadUrl = url });
                }
            }

            return new WorkflowResponse<WorkflowUpdate> { Succeeded = true, Data = update };
        }

        /// <summary>
        /// Posts request as JSON to its route on the store and reads the JSON answer.
        /// </summary>
        internal static WorkflowResponse<TResponse> Post<TResponse>(string storeUrl, object request, WorkflowContext context) where TResponse : class
        {
            var call = new RequestDispatcher.WebServiceCall();
            call.SetUrl(storeUrl);
            call.SetPath(DispatchApiRoutes.RouteOf(request.GetType()));
            call.SetMethod(HttpRequestParameter.PostHttpVerb);
            call.ContentType = HttpRequestParameter.JsonHttpContentType;
            var body = JsonTools.Serialize(request, context);
            var dispatcher = new RequestDispatcher(new RequestDispatcher.ServiceParameter { Mode = RequestApiDestinationEnum.DispatchStore });
            var http = dispatcher.SendRequest(call, false, body, context) as IWorkflowResponse<IHttpResponseWrapper<string>>;
            if (http == null || !http.Succeeded || http.Data == null)
                return new WorkflowResponse<TResponse> { Succeeded = false, IsNetworkError = true, ApiRequest = body, Error = http == null ? null : http.Error };
            if (http.Data.StatusCode != HttpStatusCode.OK)
                return new WorkflowResponse<TResponse> { Succeeded = false, IsServerError = true, UserFriendlyErrorMessage = http.Data.Content, ApiRequest = body, ApiResponse = http.Data.Content };
            return new WorkflowResponse<TResponse> { Succeeded = true, Data = JsonTools.Deserialize<TResponse>(http.Data.Content, context), ApiRequest = body, ApiResponse = http.Data.Content };
        }
    }
}
