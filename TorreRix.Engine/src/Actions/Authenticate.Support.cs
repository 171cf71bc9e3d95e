using System;
using System.Threading;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchStore.Request;
using TorreRix.Engine.API.DispatchStore.Response;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.Interfaces;

/// <summary>
/// The store call of the sign-in: the DispatchMobile relay keys of this licence and device.
/// </summary>
internal static partial class DelegateStore
{
    internal static WorkflowResponse<GetDMobileAzureRelayKeysResponse> GetDMobileAzureRelayKeys(WorkflowContext workflowContext)
    {
        var platform = WorkflowEngine.PlatformSpecific;
        var request = new GetDMobileAzureRelayKeysRequest
        {
            License = workflowContext.Engine.Options.CodeLicence,
            User = workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchMobile).Login,
            Device = platform.GetTerminalName(),
            Imsi = platform.GetImsi(),
            Imei = platform.GetImei()
        };
        var storeUrl = (workflowContext.Engine.Options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
        var response = TorreRix.Engine.StoreCaches.Post<GetDMobileAzureRelayKeysResponse>(storeUrl, request, workflowContext);
        if (response.Succeeded && (response.Data == null || !response.Data.Success))
            return new WorkflowResponse<GetDMobileAzureRelayKeysResponse> { Succeeded = false, IsServerError = true, UserFriendlyErrorMessage = response.Data?.UserFriendlyErrorMessage, ApiResponse = response.ApiResponse };
        return response;
    }
}

namespace TorreRix.Engine
{
    public sealed partial class DeviceContext
    {
        /// <summary>
        /// The session statistics of the GPS use (the GPS use record the device keeps).
        /// </summary>
        internal GeoLocationEnvironmentStatus CollectSessionStatistics => GeoLocationStatus;

        /// <summary>
        /// The GPS use record as the geolocation settings write it (GPS option on or off).
        /// </summary>
        internal GeoLocationEnvironmentStatus GeolocationRequestHandler => GeoLocationStatus;

        /// <summary>
        /// The GPS use record as the application's start and stop write it.
        /// </summary>
        internal GeoLocationEnvironmentStatus GpsManager => GeoLocationStatus;
    }

    public partial class GeoLocationEnvironmentStatus
    {
        /// <summary>
        /// A user signed in (or out): the record opens (or closes) a signed-in period.
        /// </summary>
        internal void SetDataIsDirty(bool value) => SetUserLoggedState(value);

        /// <summary>
        /// The application runs (the GPS use is traced) or stops.
        /// </summary>
        internal bool Tracing
        {
            get => ApplicationRunningSince != null;
            set => SetApplicationRunningState(value);
        }

        /// <summary>
        /// Set to true: the record is saved now.
        /// </summary>
        internal bool ForceUpdate
        {
            get => false;
            set
            {
                if (value)
                    ExportDataSources(true);
            }
        }

        /// <summary>
        /// Saves the record with the device context; a failed save is logged.
        /// </summary>
        internal void ExportDataSources(bool force)
        {
            var response = WorkflowEngine.DataBase.SaveDeviceContext(WorkflowEngine.CurrentDeviceContext);
            if (response != null && !response.Succeeded)
                response.LogAsError(null);
        }
    }

    internal static partial class PackageStorage
    {
        /// <summary>
        /// After a driver's sign-in: the geolocation is started (or its device registration
        /// refreshed) as the StartGeolocation action does; a failure is logged and does not stop
        /// the sign-in.
        /// </summary>
        internal static void GeolocateOrRefreshCacheIfNeeded(WorkflowContext workflowContext)
        {
            var response = new StartGeolocation().Do(workflowContext);
            if (!response.Succeeded)
                response.LogAsWarn(workflowContext);
        }
    }

    internal sealed partial class ActionRealiserMap
    {
        /// <summary>
        /// The servers can be reached only with an internet connection; without one, the host
        /// error is shown and the response fails as a network error already handled.
        /// </summary>
        internal static IWorkflowResponse ApiEndPointReachableWithWarningPopup(WorkflowContext workflowContext, bool autoWaitScreen)
        {
            if (WorkflowEngine.PlatformSpecific.HasInternetConnection())
                return new WorkflowResponse { Succeeded = true };
            var message = EmbeddedLocalization.GetTranslation("exp_err_host", workflowContext);
            ShowDialog.ShowErrorMessage(workflowContext, message);
            return new WorkflowResponse { Succeeded = false, IsNetworkError = true, Handled = true, UserFriendlyErrorMessage = message };
        }
    }

    /// <summary>
    /// Values the built-in transactions write.
    /// </summary>
    internal static class WorkflowTruncateTexts
    {
        /// <summary>
        /// No value: the attribute is cleared.
        /// </summary>
        internal const string ORIGINE_NULL = null;
    }

    internal static class WaitHandleExtensions
    {
        /// <summary>
        /// Signals and closes the event; an event already closed is left as it is.
        /// </summary>
        internal static void SafeClose(this ManualResetEvent handle)
        {
            try
            {
                handle.Set();
                handle.Dispose();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Waits for the event (at most timeout ms) then closes it; an event already closed counts
        /// as signalled.
        /// </summary>
        internal static bool SafeWaitOneAndClose(this ManualResetEvent handle, int timeout)
        {
            try
            {
                var signalled = handle.WaitOne(timeout);
                handle.Dispose();
                return signalled;
            }
            catch (ObjectDisposedException)
            {
                return true;
            }
        }
    }
}
