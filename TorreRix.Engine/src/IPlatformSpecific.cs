/*
 * Platform services the engine calls through one aggregate interface: audio, network, updates,
 * logging, GPS, maps, forms and dialogs, files, threading, hardware, the operating system, paths
 * and screens. Most calls take the current WorkflowContext and report outcomes through
 * IWorkflowResponse or WorkflowResponse; void methods return nothing to check. Capability queries
 * such as Is…Available, Is…Supported, Can… and Has… sit beside the actions they describe, so
 * callers can test before acting.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Core.API;
using System.Net;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System.IO;
using TorreRix.Engine.Core;

namespace TorreRix.Engine
{
    /// <summary>
    /// Combines thirteen narrower interfaces, so an implementation must supply every member of all
    /// of them plus IsMultiSessionAvailable. Callers that need only one area can depend on that
    /// interface alone.
    /// </summary>
    public interface IPlatformSpecific :
        IPlatformSpecificAudio,
        IPlatformSpecificNetwork,
        IPlatformSpecificUpdate,
        IPlatformSpecificLogger,
        IPlatformSpecificLocation,
        IPlatformSpecificMaps,
        IPlatformSpecificForms,
        IPlatformSpecificFileSystem,
		IPlatformSpecificThreading,
		IPlatformSpecificHardware,
        IPlatformSpecificOperatingSystem,
        IPlatformSpecificPaths,
        IPlatformSpecificScreen
    {
        bool IsMultiSessionAvailable();
    }

    /// <summary>
    /// Every audio method is void and takes a WorkflowContext, so playback failures never reach the
    /// caller as a return value.
    /// </summary>
    public interface IPlatformSpecificAudio
    {
        void PlayStream(string pathOrName, WorkflowContext workflowContext);

        void PlayNotificationSound(WorkflowContext workflowContext);

        void PlayBeepSound(WorkflowContext workflowContext);

        void PlayInvalidSound(WorkflowContext workflowContext);
        void TextToSpeech(string text, WorkflowContext workflowContext);
    }

    public interface IPlatformSpecificFileSystem
    {
        /// <summary>
        /// The params array lets callers pass zero or more extra strings after the context.
        /// </summary>
        string GetWorkFlowDirectoryPath(WorkflowContext workflowContext, params string[] args);

        /// <summary>
        /// Takes no WorkflowContext, unlike the rest of this interface.
        /// </summary>
        WorkflowResponse<string> SaveFileContentsInTemporaryFile(string contents, bool zipped);

        /// <summary>
        /// Returns raw bytes with no response wrapper, while FileExists wraps its bool in a
        /// WorkflowResponse.
        /// </summary>
        byte[] GetFileContents(string pathOrName, WorkflowContext workflowContext);

        WorkflowResponse<bool> FileExists(string pathOrName, WorkflowContext workflowContext);

        DateTime? GetFileLastWriteTimeUtc(string filename, WorkflowContext workflowContext);

        WorkflowResponse DeleteLocalFile(string pathOrName, WorkflowContext workflowContext);

        /// <summary>
        /// Two overloads write either a byte array or a Stream to a pathOrName target.
        /// </summary>
        WorkflowResponse WriteLocalFile(byte[] binary, string pathOrName, WorkflowContext workflowContext);

        WorkflowResponse WriteLocalFile(Stream stream, string pathOrName, WorkflowContext workflowContext);
    }

    public interface IPlatformSpecificForms
    {
        IEnumerable<MissionAlertingPopupAbstract> CreateMissionAlertingPopups(List<MissionAlertingPopupViewModel> missions,
            String action, WorkflowContext workflowContext);

        /// <summary>
        /// The control methods take the control as object, matching IFlowControl.RootControl, so
        /// the engine can pass native controls without referring to their types.
        /// </summary>
        bool IsControlVisible(object control);

        int GetControlHeight(object control);

        void SetControlHeight(object control, int height);

        int GetControlTop(object control);

        void SetControlTop(object control, int top);

        void ChangeDeviceOrientation(DeviceOrientationEnum orientation);

        /// <summary>
        /// These return IWorkflowResponse. IsBurgerMenuSupported and IsRadialMenuSupported below
        /// let callers check support before calling ToggleBurgerMenu or DisplayRadialMenu.
        /// </summary>
        IWorkflowResponse ToggleBurgerMenu(WorkflowContext workflowContext);

        IWorkflowResponse SwitchToStandardAuthState(WorkflowContext workflowContext);

        IWorkflowResponse SwitchToHiddenMenu(WorkflowContext workflowContext);

        IWorkflowResponse SwitchToFirstLaunch(WorkflowContext workflowContext);

        IWorkflowResponse SwitchToAccountManagement(WorkflowContext workflowContext);

        /// <summary>
        /// Takes the WalletAccount directly and no WorkflowContext.
        /// </summary>
        IWorkflowResponse SwitchToEditAccount(WalletAccount account);

        IWorkflowResponse ShowObject(object obj, WorkflowContext workflowContext);

        IWorkflowResponse ShowLogs(WorkflowContext workflowContext);

        IWorkflowResponse DisplayPopup(ShowPopup popup, WorkflowContext workflowContext);

        IWorkflowResponse DisplayRadialMenu(IRadialMenu radialMenu, WorkflowContext workflowContext);

        /// <summary>
        /// Each modal dialog returns its answer inside the response: the typed text for the input
        /// box, and the yes or no choice as a bool.
        /// </summary>
        IWorkflowResponse<string> ModalInputBox(string instruction, string title, bool mandatory, WorkflowContext workflowContext);

        IWorkflowResponse<bool> ModalYesNoMessageBox(string question, string title, string yesText, string noText, WorkflowContext workflowContext);

        IWorkflowResponse ModalInfoMessageBox(string msg, string title, WorkflowContext workflowContext);

        IWorkflowResponse ModalErrorMessageBox(string msg, string title, WorkflowContext workflowContext);

        IWorkflowResponse WaitUntilWithCancel(string expr, string text, WorkflowContext workflowContext);

        /// <summary>
        /// Returns the chosen ListItemViewModel from the given list inside the response.
        /// </summary>
        IWorkflowResponse<ListItemViewModel> ChooseItemForm(List<ListItemViewModel> list, WorkflowContext workflowContext);

        /// <summary>
        /// The IBusySection it returns is ended by calling its Close.
        /// </summary>
        IWorkflowResponse<IBusySection> CreateBusySection(WorkflowContext workflowContext);

        /// <summary>
        /// Takes a FormBaseAbstract.DisplayFormParameters bundle instead of a WorkflowContext.
        /// </summary>
        IWorkflowResponse DisplayForm(FormBaseAbstract.DisplayFormParameters workflowContext);

        void HideSoftKeyBoard();

        bool IsBurgerMenuSupported();

        bool IsRadialMenuSupported();

        bool IsLinkedLabelInputSupported();

        /// <summary>
        /// The two flags are read without a context. PlateformSpecificUpdateForm receives a
        /// WorkflowStateChangeResult, the same type that IRadialMenuItem.Click returns.
        /// </summary>
        bool UsePlateformSpecificControlUpdate();
        bool UsePlateformSpecificErrorDisplay();
        void PlateformSpecificUpdateForm(WorkflowStateChangeResult workflowStateChange, WorkflowContext workflowContext);
    }

    /// <summary>
    /// Device facts come back as plain values without a context. SetFlashLight and
    /// RemoteScanDocument have matching checks in IsFlashLightAvailable and
    /// IsRemoteScannerAvailable.
    /// </summary>
    public interface IPlatformSpecificHardware
    {
        string GetTerminalType();

        string GetTerminalName();

        bool HasCamera();

        ResolutionEnum GetScreenResolution();

        string GetImsi();

        string GetImei();

        bool IsFlashLightAvailable();

        IWorkflowResponse SetFlashLight(bool turnOn, WorkflowContext workflowContext);

        FlowNumeric GetScreenRatio();

        string GetConstructorId();

        string GetCallNumber();

        string GetSimOperator();

        bool IsBarcodeScanningLaunchable();

        /// <summary>
        /// The duration is an int count of milliseconds.
        /// </summary>
        void Vibrate(int durationMs, WorkflowContext workflowContext);

        bool IsRemoteScannerAvailable();

        IWorkflowResponse<string> RemoteScanDocument(WorkflowContext workflowContext);
    }

    /// <summary>
    /// EnableGps reports through a response, while StopGps and StartGps are void. StartGps takes
    /// its settings as one GpsStartParameters bundle.
    /// </summary>
    public interface IPlatformSpecificLocation
    {
        void StopGps(WorkflowContext workflowContext);

        IWorkflowResponse EnableGps(WorkflowContext workflowContext);

        void StartGps(GlobalPositioningSystemController.GpsStartParameters parameter);
    }

    /// <summary>
    /// Five levels, each with an overload that also takes an exception; GetLogsFile returns a
    /// string inside the response.
    /// </summary>
    public interface IPlatformSpecificLogger
    {
        void LogFatal(WorkflowContext workflowContext, string msg);

        void LogFatal(WorkflowContext workflowContext, string msg, System.Exception e);

        void LogError(WorkflowContext workflowContext, string msg);

        void LogError(WorkflowContext workflowContext, string msg, System.Exception e);

        void LogWarn(WorkflowContext workflowContext, string msg);

        void LogWarn(WorkflowContext workflowContext, string msg, System.Exception e);

        void LogInfo(WorkflowContext workflowContext, string msg);

        void LogInfo(WorkflowContext workflowContext, string msg, System.Exception e);

        void LogDebug(WorkflowContext workflowContext, string msg);

        void LogDebug(WorkflowContext workflowContext, string msg, System.Exception e);

        IWorkflowResponse<string> GetLogsFile(WorkflowContext workflowContext);
    }

    public interface IPlatformSpecificThreading
    {
        /// <summary>
        /// Runs a routine described by a BackgroundWorkerContext and returns nothing.
        /// </summary>
        void StartRoutineAsBackgroundService(BackgroundWorker.BackgroundWorkerContext context);

        /// <summary>
        /// The wait is in unsigned milliseconds, so a negative value cannot be passed.
        /// </summary>
        void Wait(uint ms);
    }

    public interface IPlatformSpecificUpdate
    {
        /// <summary>
        /// Install returns the concrete WorkflowResponse and DoApplicationUpdate the interface
        /// type; GetApplicationVersionCode returns the version code as a string.
        /// </summary>
        WorkflowResponse Install(string pathOrName, WorkflowContext workflowContext);

        IWorkflowResponse DoApplicationUpdate(ApplicationUpdate update, WorkflowContext workflowContext);

        string GetApplicationVersionCode();
    }

    /// <summary>
    /// Coordinates are passed as a FlowNumeric latitude, then longitude. The address methods take
    /// free-text locations, and the itinerary method takes from and to strings.
    /// </summary>
    public interface IPlatformSpecificMaps
    {
        void StartNavigationTo(FlowNumeric latitute, FlowNumeric longitude, WorkflowContext workflowContext);

        void ShowPositionOnMap(FlowNumeric latitute, FlowNumeric longitude, WorkflowContext workflowContext);

        void StartNavigationToAddress(string location, WorkflowContext workflowContext);

        void ShowAddressOnMap(string location, WorkflowContext workflowContext);

        void ShowItineraryOnMap(string from, string to, WorkflowContext workflowContext);
    }

    public interface IPlatformSpecificNetwork
    {
        /// <summary>
        /// Lets shared code classify an exception as network-related without knowing the platform's
        /// exception types.
        /// </summary>
        bool IsNetworkException(System.Exception e);

        bool HasInternetConnection();

        IWebProxy GetWebProxy();

        WorkflowResponse DownloadFileLocally(HttpFileDownloadRequestParameter request, WorkflowContext workflowContext);

        /// <summary>
        /// GetOnlineContents and GetOnlineBytes take no WorkflowContext, unlike the send and upload
        /// methods.
        /// </summary>
        WorkflowResponse<IHttpResponseWrapper<string>> GetOnlineContents(HttpRequestParameter request);

        WorkflowResponse<IHttpResponseWrapper<byte[]>> GetOnlineBytes(HttpRequestParameter request);

        /// <summary>
        /// The Send variants differ by response body: a string, a byte array, or none through the
        /// non-generic wrapper.
        /// </summary>
        WorkflowResponse<IHttpResponseWrapper<string>> SendRequest(HttpBodyRequestParameter request,
            WorkflowContext workflowContext);

        WorkflowResponse<IHttpResponseWrapper<byte[]>> SendRequestReturnBytes(HttpBodyRequestParameter request, WorkflowContext workflowContext);

        WorkflowResponse<IHttpResponseWrapper> SendRequestNoReturn(HttpBodyRequestParameter request,
            WorkflowContext workflowContext);

        /// <summary>
        /// Multipart uploads take either raw bytes or a file, and both return the response body as
        /// a string.
        /// </summary>
        WorkflowResponse<IHttpResponseWrapper<string>> UploadBytesMultipart(
            HttpRawUploadRequestParameter request, WorkflowContext workflowContext);

        WorkflowResponse<IHttpResponseWrapper<string>> UploadFileMultipart(
            HttpFileUploadRequestParameter request, WorkflowContext workflowContext);
    }

    public interface IPlatformSpecificOperatingSystem
    {
        string GetPlatformName();

        /// <summary>
        /// The application's package, and the package of each role's built-in workflow
        /// ("Workflows.&lt;package&gt;.Workflow.xml.comp").
        /// </summary>
        string PackageName { get; }

        /// <summary>
        /// Four more role-specific package names, each read-only like PackageName.
        /// </summary>
        string ChauffeurPackageName { get; }

        string DonneurOrdrePackageName { get; }

        string UtilisateurPackageName { get; }

        string ExploitantPackageName { get; }

        string GetSystemVersion();

        /// <summary>
        /// The delay is in unsigned seconds, so it cannot be negative.
        /// </summary>
        void RestartApplication(uint delaySecond, WorkflowContext workflowContext);

        void OnLogout(WorkflowContext workflowContext);

        void ApplicationExit(bool force);

        bool IsUserAllowedToExitApplication();

        bool IsApplicationSelfUpdateAvailable();

        bool IsSpeechRecognizerAvailable();

        /// <summary>
        /// These launch methods pair with the IsBarcodeScanningLaunchable,
        /// IsDocumentScanningLaunchable and IsSpeechRecognizerAvailable checks in these interfaces.
        /// </summary>
        IWorkflowResponse LaunchBarcodeScanning(bool forceFlashlight, bool scanContinuously, string scanLabel, WorkflowContext workflowContext);

        IWorkflowResponse LaunchDocumentScanning(WorkflowContext workflowContext);

        IWorkflowResponse InitEvents(Evenements events, WorkflowContext workflowContext);

        IWorkflowResponse LaunchSpeechRecognizer(string language, WorkflowContext workflowContext);

        IWorkflowResponse OpenFileUsingThirdPartyApplication(string path, WorkflowContext workflowContext);

        /// <summary>
        /// Returns nothing, so callers learn no outcome from the call; CanSendSms is the matching
        /// check.
        /// </summary>
        void SendTextMessageAsync(string message, string phoneNumber, int smsId, WorkflowContext workflowContext);

        bool CanSendSms();

        bool CanUsePdfControl();

        bool IsDocumentScanningLaunchable();

        IWorkflowResponse CallPhoneNumber(string number, WorkflowContext workflowContext);

        IWorkflowResponse SendEmailTo(string email, WorkflowContext workflowContext);

        void PlanAutoLaunch(int hour, int minute, WorkflowContext workflowContext);

        /// <summary>
        /// Takes a key and a value and returns the hash as a string.
        /// </summary>
        string ComputeSha256(string key, string value);

        /// <summary>
        /// Builds a date converter from a time zone name, such as the one GetClientTimeZoneName
        /// returns.
        /// </summary>
        DispatchDateTimeConverter GetDispatchDateTimeConverterFromTimeZone(string timezoneName);

        string GetClientTimeZoneName(WorkflowContext workflowContext);

        IWorkflowResponse OpenLink(string link, WorkflowContext workflowContext);

        /// <summary>
        /// ImageToPdf returns its result string inside the response; CanConvertImageToPdf is its
        /// check.
        /// </summary>
        bool CanConvertImageToPdf(WorkflowContext workflowContext);

        IWorkflowResponse<string> ImageToPdf(string imagePath, WorkflowContext workflowContext);
    }

    public interface IPlatformSpecificPaths
    {
        /// <summary>
        /// Maps a subfolder name to a workflow directory path.
        /// </summary>
        string ResolveWorkflowDirectoryPath(string subfolder);
    }

    public interface IPlatformSpecificScreen
    {
        /// <summary>
        /// Takes the WorkflowScreen whose context must exist; nothing is returned.
        /// </summary>
        void EnsureScreenContextExists(WorkflowScreen workflowScreen);
    }
}
