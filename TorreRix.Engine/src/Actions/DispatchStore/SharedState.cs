using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchStore.Request;
using TorreRix.Engine.API.DispatchStore.Response;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Actions.DispatchStore
{
    /// <summary>
    /// The application update the store offers (CheckUpdate, under the device's licence code; a
    /// refusal of the store comes back as a failed response with its message), kept with the
    /// update mode it was asked under until the update has been handed to the platform.
    /// </summary>
    internal static class SharedState
    {
        private static readonly object Sync = new object();
        private static ApplicationUpdate pendingUpdate;
        private static bool automaticDownload;

        /// <summary>
        /// The platform utilities the update goes through are not initialised.
        /// </summary>
        internal static bool Disabled()
        {
            return WorkflowEngine.PlatformSpecific == null;
        }

        /// <summary>
        /// Asks the store for a version newer than the running one; Data is null when there is none.
        /// </summary>
        internal static IWorkflowResponse<ApplicationUpdate> GetApplicationUpdate(WorkflowContext context)
        {
            var options = context.Engine.Options;
            var platform = WorkflowEngine.PlatformSpecific;
            var storeUrl = (options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
            var request = new CheckUpdateRequest
            {
                VersionCode = WorkflowEngine.ApplicationVersionCode,
                License = options.CodeLicence,
                Device = platform.GetTerminalName(),
                DeviceType = platform.GetTerminalType(),
                Imei = platform.GetImei(),
                Imsi = platform.GetImsi()
            };

            var answer = StoreCaches.Post<CheckUpdateResponse>(storeUrl, request, context);
            if (!answer.Succeeded)
                return new WorkflowResponse<ApplicationUpdate>(answer) { Succeeded = false };
            var data = answer.Data;
            if (data == null || !data.Success)
            {
                return new WorkflowResponse<ApplicationUpdate>
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = data == null ? null : data.UserFriendlyErrorMessage,
                    ApiResponse = answer.ApiResponse
                };
            }

            if (data.NewVersionId <= 0 || string.Equals(data.NewVersionCode, WorkflowEngine.ApplicationVersionCode, StringComparison.OrdinalIgnoreCase))
                return new WorkflowResponse<ApplicationUpdate> { Succeeded = true };

            var update = new ApplicationUpdate { VersionCode = data.NewVersionCode, Files = new List<ApplicationUpdate.UpdateFile>() };
            update.SetMandatory(true);
            update.SetBuildNumber(data.NewVersionId);
            foreach (var name in data.ListFilesVersion ?? new List<string>())
            {
                var url = Uri.IsWellFormedUriString(name, UriKind.Absolute) ? name : storeUrl + name.TrimStart('/');
                update.Files.Add(new ApplicationUpdate.UpdateFile { Filename = System.IO.Path.GetFileName(new Uri(url).AbsolutePath), DownloadUrl = url });
            }

            lock (Sync)
            {
                pendingUpdate = update;
                automaticDownload = Extension.Any(options.ApplicationStore.ModeMAJ, UpdateModeEnum.DrarenoStore, UpdateModeEnum.Tous);
            }
            return new WorkflowResponse<ApplicationUpdate> { Succeeded = true, Data = update };
        }

        /// <summary>
        /// The update mode lets the store's update be downloaded without the user (otherwise the
        /// user updates the application himself).
        /// </summary>
        internal static bool AutomaticDownloadEnabled()
        {
            lock (Sync)
                return pendingUpdate != null && automaticDownload;
        }

        /// <summary>
        /// Forgets the update once it has been handed to the platform.
        /// </summary>
        internal static void Dispose()
        {
            lock (Sync)
            {
                pendingUpdate = null;
                automaticDownload = false;
            }
        }
    }
}
