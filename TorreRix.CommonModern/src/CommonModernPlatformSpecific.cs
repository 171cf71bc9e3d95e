using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.CommonModern
{
    /// <summary>
    /// The part of the platform layer that does not depend on the device: HTTP (CommonModernPlatformSpecific.Http.cs),
    /// local files under the workflow directories, logging, time zones. The device's own services are
    /// left to the app's platform class.
    /// </summary>
    public abstract partial class CommonModernPlatformSpecific : IPlatformSpecific
    {
        protected static CommonModernContext ModernContext => CommonModernContext.Instance;

        public virtual bool IsMultiSessionAvailable() => false;

        ///////////////////////////////////////
        //   Device services of the app
        ///////////////////////////////////////

        public abstract void PlayStream(string pathOrName, WorkflowContext workflowContext);
        public abstract void PlayNotificationSound(WorkflowContext workflowContext);
        public abstract void PlayBeepSound(WorkflowContext workflowContext);
        public abstract void PlayInvalidSound(WorkflowContext workflowContext);
        public abstract void TextToSpeech(string text, WorkflowContext workflowContext);
        public abstract IEnumerable<MissionAlertingPopupAbstract> CreateMissionAlertingPopups(List<MissionAlertingPopupViewModel> missions, String action, WorkflowContext workflowContext);
        public abstract bool IsControlVisible(object control);
        public abstract int GetControlHeight(object control);
        public abstract void SetControlHeight(object control, int height);
        public abstract int GetControlTop(object control);
        public abstract void SetControlTop(object control, int top);
        public abstract void ChangeDeviceOrientation(DeviceOrientationEnum orientation);
        public abstract IWorkflowResponse ToggleBurgerMenu(WorkflowContext workflowContext);
        public abstract IWorkflowResponse SwitchToStandardAuthState(WorkflowContext workflowContext);
        public abstract IWorkflowResponse SwitchToHiddenMenu(WorkflowContext workflowContext);
        public abstract IWorkflowResponse SwitchToFirstLaunch(WorkflowContext workflowContext);
        public abstract IWorkflowResponse SwitchToAccountManagement(WorkflowContext workflowContext);
        public abstract IWorkflowResponse SwitchToEditAccount(WalletAccount account);
        public abstract IWorkflowResponse ShowObject(object obj, WorkflowContext workflowContext);
        public abstract IWorkflowResponse ShowLogs(WorkflowContext workflowContext);
        public abstract IWorkflowResponse DisplayPopup(ShowPopup popup, WorkflowContext workflowContext);
        public abstract IWorkflowResponse DisplayRadialMenu(IRadialMenu radialMenu, WorkflowContext workflowContext);
        public abstract IWorkflowResponse<string> ModalInputBox(string instruction, string title, bool mandatory, WorkflowContext workflowContext);
        public abstract IWorkflowResponse<bool> ModalYesNoMessageBox(string question, string title, string yesText, string noText, WorkflowContext workflowContext);
        public abstract IWorkflowResponse ModalInfoMessageBox(string msg, string title, WorkflowContext workflowContext);
        public abstract IWorkflowResponse ModalErrorMessageBox(string msg, string title, WorkflowContext workflowContext);
        public abstract IWorkflowResponse WaitUntilWithCancel(string expr, string text, WorkflowContext workflowContext);
        public abstract IWorkflowResponse<ListItemViewModel> ChooseItemForm(List<ListItemViewModel> list, WorkflowContext workflowContext);
        public abstract IWorkflowResponse<IBusySection> CreateBusySection(WorkflowContext workflowContext);
        public abstract IWorkflowResponse DisplayForm(FormBaseAbstract.DisplayFormParameters workflowContext);
        public abstract void HideSoftKeyBoard();
        public abstract bool IsBurgerMenuSupported();
        public abstract bool IsRadialMenuSupported();
        public abstract string GetTerminalType();
        public abstract string GetTerminalName();
        public abstract bool HasCamera();
        public abstract ResolutionEnum GetScreenResolution();
        public abstract string GetImsi();
        public abstract string GetImei();
        public abstract bool IsFlashLightAvailable();
        public abstract IWorkflowResponse SetFlashLight(bool turnOn, WorkflowContext workflowContext);
        public abstract FlowNumeric GetScreenRatio();
        public abstract string GetConstructorId();
        public abstract string GetCallNumber();
        public abstract string GetSimOperator();
        public abstract bool IsBarcodeScanningLaunchable();
        public abstract void Vibrate(int durationMs, WorkflowContext workflowContext);
        public abstract bool IsRemoteScannerAvailable();
        public abstract IWorkflowResponse<string> RemoteScanDocument(WorkflowContext workflowContext);
        public abstract void StopGps(WorkflowContext workflowContext);
        public abstract IWorkflowResponse EnableGps(WorkflowContext workflowContext);
        public abstract void StartGps(GlobalPositioningSystemController.GpsStartParameters parameter);
        public abstract IWorkflowResponse<string> GetLogsFile(WorkflowContext workflowContext);
        public abstract void StartRoutineAsBackgroundService(BackgroundWorker.BackgroundWorkerContext context);
        public abstract WorkflowResponse Install(string pathOrName, WorkflowContext workflowContext);
        public abstract IWorkflowResponse DoApplicationUpdate(ApplicationUpdate update, WorkflowContext workflowContext);
        public abstract string GetApplicationVersionCode();
        public abstract void StartNavigationTo(FlowNumeric latitute, FlowNumeric longitude, WorkflowContext workflowContext);
        public abstract void ShowPositionOnMap(FlowNumeric latitute, FlowNumeric longitude, WorkflowContext workflowContext);
        public abstract void StartNavigationToAddress(string location, WorkflowContext workflowContext);
        public abstract void ShowAddressOnMap(string location, WorkflowContext workflowContext);
        public abstract void ShowItineraryOnMap(string from, string to, WorkflowContext workflowContext);
        public abstract string GetPlatformName();
        public abstract string PackageName { get; }
        public abstract string ChauffeurPackageName { get; }
        public abstract string DonneurOrdrePackageName { get; }
        public abstract string UtilisateurPackageName { get; }
        public abstract string ExploitantPackageName { get; }
        public abstract string GetSystemVersion();
        public abstract void RestartApplication(uint delaySecond, WorkflowContext workflowContext);
        public abstract void ApplicationExit(bool force);
        public abstract bool IsApplicationSelfUpdateAvailable();
        public abstract bool IsSpeechRecognizerAvailable();
        public abstract IWorkflowResponse LaunchBarcodeScanning(bool forceFlashlight, bool scanContinuously, string scanLabel, WorkflowContext workflowContext);
        public abstract IWorkflowResponse LaunchDocumentScanning(WorkflowContext workflowContext);
        public abstract IWorkflowResponse InitEvents(Evenements events, WorkflowContext workflowContext);
        public abstract IWorkflowResponse LaunchSpeechRecognizer(string language, WorkflowContext workflowContext);
        public abstract IWorkflowResponse OpenFileUsingThirdPartyApplication(string path, WorkflowContext workflowContext);
        public abstract void SendTextMessageAsync(string message, string phoneNumber, int smsId, WorkflowContext workflowContext);
        public abstract bool CanUsePdfControl();
        public abstract bool IsDocumentScanningLaunchable();
        public abstract IWorkflowResponse CallPhoneNumber(string number, WorkflowContext workflowContext);
        public abstract IWorkflowResponse SendEmailTo(string email, WorkflowContext workflowContext);
        public abstract void PlanAutoLaunch(int hour, int minute, WorkflowContext workflowContext);
        public abstract IWorkflowResponse OpenLink(string link, WorkflowContext workflowContext);
        public abstract bool CanConvertImageToPdf(WorkflowContext workflowContext);
        public abstract IWorkflowResponse<string> ImageToPdf(string imagePath, WorkflowContext workflowContext);

        ///////////////////////////////////////
        //   Forms
        ///////////////////////////////////////

        public virtual bool IsLinkedLabelInputSupported() => false;

        /// <summary>
        /// The engine's own form reload is used: the platform takes over neither control updates
        /// nor error display, so PlateformSpecificUpdateForm has nothing to add.
        /// </summary>
        public virtual bool UsePlateformSpecificControlUpdate() => false;

        public virtual bool UsePlateformSpecificErrorDisplay() => false;

        public virtual void PlateformSpecificUpdateForm(WorkflowStateChangeResult workflowStateChange, WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// One screen, created with the engine: there is no other screen context to create.
        /// </summary>
        public virtual void EnsureScreenContextExists(WorkflowScreen workflowScreen)
        {
        }

        ///////////////////////////////////////
        //   Operating system
        ///////////////////////////////////////

        public virtual bool IsUserAllowedToExitApplication() => true;

        public virtual bool CanSendSms() => true;

        /// <summary>
        /// Nothing of the session is held by the platform itself.
        /// </summary>
        public virtual void OnLogout(WorkflowContext workflowContext)
        {
        }

        public virtual void Wait(uint ms)
        {
            Thread.Sleep(TimeSpan.FromMilliseconds(ms));
        }

        /// <summary>
        /// HMAC-SHA256 of value keyed with key (both UTF-8), in base 64.
        /// </summary>
        public virtual string ComputeSha256(string key, string value)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty)));
        }

        /// <summary>
        /// The zone is looked up by standard name, then by id; null when the system has no such zone.
        /// </summary>
        public virtual DispatchDateTimeConverter GetDispatchDateTimeConverterFromTimeZone(string timezoneName)
        {
            if (timezoneName.IsNullOrWhiteSpace())
                return null;
            var timeZone = CommonModernDispatchDateTimeConverter.SearchTimeZoneInfo(timezoneName) ?? CommonModernDispatchDateTimeConverter.SearchTimeZoneInfoById(timezoneName);
            return timeZone == null ? null : new CommonModernDispatchDateTimeConverter(timeZone);
        }

        public virtual string GetClientTimeZoneName(WorkflowContext workflowContext) => TimeZoneInfo.Local.StandardName;

        ///////////////////////////////////////
        //   Logging
        ///////////////////////////////////////

        protected virtual void Log(string level, string msg, Exception e)
        {
            System.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.UtcNow, level, msg, e == null ? null : Environment.NewLine + e));
        }

        public virtual void LogFatal(WorkflowContext workflowContext, string msg) => Log("FATAL", msg, null);

        public virtual void LogFatal(WorkflowContext workflowContext, string msg, Exception e) => Log("FATAL", msg, e);

        public virtual void LogError(WorkflowContext workflowContext, string msg) => Log("ERROR", msg, null);

        public virtual void LogError(WorkflowContext workflowContext, string msg, Exception e) => Log("ERROR", msg, e);

        public virtual void LogWarn(WorkflowContext workflowContext, string msg) => Log("WARN", msg, null);

        public virtual void LogWarn(WorkflowContext workflowContext, string msg, Exception e) => Log("WARN", msg, e);

        public virtual void LogInfo(WorkflowContext workflowContext, string msg) => Log("INFO", msg, null);

        public virtual void LogInfo(WorkflowContext workflowContext, string msg, Exception e) => Log("INFO", msg, e);

        public virtual void LogDebug(WorkflowContext workflowContext, string msg) => Log("DEBUG", msg, null);

        public virtual void LogDebug(WorkflowContext workflowContext, string msg, Exception e) => Log("DEBUG", msg, e);

        ///////////////////////////////////////
        //   Files and directories
        ///////////////////////////////////////

        public string GetWorkFlowDirectoryPath(WorkflowContext workflowContext, params string[] args)
        {
            var parts = new List<string> { ModernContext.GetWorkFlowDirectoryPath(workflowContext?.Engine) };
            parts.AddRange(args ?? new string[0]);
            return Path.Combine(parts.ToArray());
        }

        public string ResolveWorkflowDirectoryPath(string subfolder) => ModernContext.ResolveWorkflowDirectoryPath(subfolder);

        /// <summary>
        /// A path or a name: the path as given, else the name in the engine's workflow directory, else
        /// in the default workflow directory; null when none exists.
        /// </summary>
        protected static string ResolveExistingPath(string pathOrName, WorkflowContext workflowContext)
        {
            if (pathOrName.IsNullOrWhiteSpace())
                return null;
            if (File.Exists(pathOrName))
                return pathOrName;
            var name = Path.GetFileName(pathOrName);
            var path = Path.Combine(ModernContext.GetWorkFlowDirectoryPath(workflowContext?.Engine), name);
            if (File.Exists(path))
                return path;
            path = Path.Combine(ModernContext.DefaultWorkFlowDirectoryPath, name);
            return File.Exists(path) ? path : null;
        }

        /// <summary>
        /// A name is written in the engine's workflow directory, a rooted path where it says.
        /// </summary>
        protected static string ResolveWritePath(string pathOrName, WorkflowContext workflowContext)
        {
            var path = Path.IsPathRooted(pathOrName) ? pathOrName : Path.Combine(ModernContext.GetWorkFlowDirectoryPath(workflowContext?.Engine), pathOrName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        public byte[] GetFileContents(string pathOrName, WorkflowContext workflowContext)
        {
            return File.ReadAllBytes(ResolveExistingPath(pathOrName, workflowContext) ?? throw new FileNotFoundException("File not found", pathOrName));
        }

        public WorkflowResponse<bool> FileExists(string pathOrName, WorkflowContext workflowContext)
        {
            return new WorkflowResponse<bool> { Succeeded = true, Data = ResolveExistingPath(pathOrName, workflowContext) != null };
        }

        public DateTime? GetFileLastWriteTimeUtc(string filename, WorkflowContext workflowContext)
        {
            var path = ResolveExistingPath(filename, workflowContext);
            return path == null ? (DateTime?)null : File.GetLastWriteTimeUtc(path);
        }

        /// <summary>
        /// The file is moved to the deleted files directory, which the background worker purges after
        /// some days. A file that does not exist is already deleted.
        /// </summary>
        public WorkflowResponse DeleteLocalFile(string pathOrName, WorkflowContext workflowContext)
        {
            try
            {
                var path = ResolveExistingPath(pathOrName, workflowContext);
                if (path != null)
                {
                    Directory.CreateDirectory(ModernContext.DeletedTempFilesDirectoryPath);
                    File.Move(path, Path.Combine(ModernContext.DeletedTempFilesDirectoryPath, Path.GetFileName(path)), true);
                }
                return new WorkflowResponse { Succeeded = true };
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }

        public WorkflowResponse WriteLocalFile(byte[] binary, string pathOrName, WorkflowContext workflowContext)
        {
            try
            {
                File.WriteAllBytes(ResolveWritePath(pathOrName, workflowContext), binary ?? new byte[0]);
                return new WorkflowResponse { Succeeded = true };
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }

        public WorkflowResponse WriteLocalFile(Stream stream, string pathOrName, WorkflowContext workflowContext)
        {
            try
            {
                using (var file = File.Create(ResolveWritePath(pathOrName, workflowContext)))
                    stream.CopyTo(file);
                return new WorkflowResponse { Succeeded = true };
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }

        public virtual WorkflowResponse<string> SaveFileContentsInTemporaryFile(string contents, bool zipped)
        {
            try
            {
                Directory.CreateDirectory(ModernContext.TempFilesDirectoryPath);
                var path = Path.Combine(ModernContext.TempFilesDirectoryPath, Guid.NewGuid().ToString("N") + (zipped ? ".zip" : ".txt"));
                // Zipped contents are stored under the entry name "cache.txt", as the app does.
                if (zipped)
                    ZipContents(contents, "cache.txt", path);
                else
                    File.WriteAllText(path, contents);
                return new WorkflowResponse<string> { Succeeded = true, Data = path };
            }
            catch (Exception ex)
            {
                return new WorkflowResponse<string>(ex);
            }
        }

        /// <summary>
        /// Writes a zip archive at destinationPath holding contents as its one entry.
        /// </summary>
        protected static void ZipContents(string contents, string entryName, string destinationPath)
        {
            using (var archive = new ZipArchive(File.Create(destinationPath), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry(entryName).Open(), new UTF8Encoding(false)))
                writer.Write(contents);
        }

        public static void CopyFile(string sourcePath, string destinationPath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
            File.Copy(sourcePath, destinationPath, true);
        }
    }
}
