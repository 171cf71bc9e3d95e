/*
 * The main launcher activity hosts the workflow engine: on creation it installs global exception
 * handlers, binds the background workflow service and registers any URL token from the launching
 * intent, and on start it launches the workflow or retries token login. Resume and pause pair
 * enabling NFC foreground dispatch and rebuilding the barcode reader with destroying that reader.
 * Destroy runs cleanup with a three-second wait, detaches the handlers and kills the process. Key
 * events from wedge or Bluetooth scanners build up in the shared barCode buffer until Enter hands
 * it to the current form. Intents, activity results and permission results are routed to
 * WorkflowManager, mostly through MiscTools.RunTask, and many overrides swallow exceptions so a
 * platform failure does not end the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Nfc;
using Android.OS;
using Android.Runtime;
using Android.Speech;
using Android.Support.Compat;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Com.Rendatix.Sdk.Common.Socket.Scan;
using TorreRix.AndroidMobile.Controls;
using TorreRix.AndroidMobile.Tools;
using TorreRix.CommonModern;
using TorreRix.DocumentScanner.Android;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Forms;
using TorreRix.Engine.MathContainer;
using Exception = System.Exception;
using FlowManifest = Android.Manifest;
using Path = System.IO.Path;
using String = System.String;
using Tag = Android.Nfc.Tag;

namespace TorreRix.AndroidMobile
{
    [Android.App.ActivityAttribute(Label = "Dispatch Workflow", MainLauncher = true, Icon = "@drawable/icon", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.ScreenLayout | ConfigChanges.LayoutDirection | ConfigChanges.ColorMode | ConfigChanges.Navigation | ConfigChanges.UiMode | ConfigChanges.Mcc | ConfigChanges.Mnc | ConfigChanges.Touchscreen | ConfigChanges.Locale | ConfigChanges.SmallestScreenSize | ConfigChanges.Density | ConfigChanges.FontScale,
        LaunchMode = LaunchMode.SingleTask,
        WindowSoftInputMode = SoftInput.AdjustResize,
        AlwaysRetainTaskState = true,
        TaskAffinity = "",
        ResizeableActivity = false,
        Name = ActivityName,
        HardwareAccelerated = true)]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataSchemes = new[] { "http", "https" },
        DataHost = "dispatch.example",
        DataPathPrefixes = new []{"token"},
        DataPathPattern = ".*")]
    [IntentFilter(new[] { NfcAdapter.ActionNdefDiscovered, NfcAdapter.ActionTagDiscovered, Intent.CategoryDefault })]
    public partial class MainActivity : FragmentActivity, Android.Support.V4.App.FragmentManager.IOnBackStackChangedListener
    {
        // Characters collected from a keyboard-wedge or Bluetooth scanner by DispatchKeyEvent
        // between Enter presses; Enter passes it to the current form and empties it, and going
        // past QrCodeMaxCharacters also empties it.
        internal string barCode = string.Empty;
        #region Constantes

        // Given to the activity attribute as Name, so the manifest declares the activity under
        // this fixed Java class name instead of a generated one.
        internal const string ActivityName = "md5921cdd46733dfcd264fdf583246814e5.MainActivity";

        #endregion

        #region Attribut

        // Set by StartRfid on the UI thread; it stays null until then, or when the device has no
        // NFC, and ResumeRfid returns early while it is null.
        NfcAdapter nfcAdapter;
        // Largest barCode length DispatchKeyEvent accepts; once a character takes the buffer past
        // it, for example to 7090 characters, an error is logged and the whole buffer is
        // discarded.
        private const int QrCodeMaxCharacters = 7089;

        #endregion

        public MainActivity()
        {
        }

        // Used by the Android runtime binding when it wraps an existing Java instance of the
        // activity, so the managed peer is created without a new Java object.
        public MainActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Order matters here: the license is registered before base.OnCreate, the handlers are
        // installed before any workflow work, AndroidContext gets the activity before StartService
        // needs it, and the launching intent's URL token is registered before OnStart chooses how
        // to start the workflow.
        protected override void OnCreate(Bundle bundle)
        {
            // The VM policy flags every detectable violation with no penalty chosen, so Android
            // only logs them; on the thread policy PermitAll comes after DetectAll and overrides
            // it, so disk and network use on the main thread is not flagged.
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder()
                .DetectAll()
                .Build());
            StrictMode.SetThreadPolicy(new StrictMode.ThreadPolicy.Builder()
                .DetectAll()
                .PermitAll()
                .Build());

            // Runs before SetContentView inflates the layout; a failed registration is logged
            // inside InitSyncfusion and startup goes on.
            InitSyncfusion();

            base.OnCreate(bundle);
            // Runs right after base.OnCreate; if Resources is null the process is killed here and
            // nothing below executes.
            CheckAppReplacingState();

            // Four global handlers cover uncaught Java thread exceptions, exceptions raised
            // through the Android environment, AppDomain exceptions and unobserved task
            // exceptions; OnResume detaches and reattaches the last three and OnDestroy removes
            // them.
            Java.Lang.Thread.DefaultUncaughtExceptionHandler = new UncaughtExceptionHandler();
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentUnhandledExceptionRaiser;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;

            // Runs after base.OnCreate, when Window is normally available; DisableAutofill skips
            // the change if Window is null.
            DisableAutofill();

            SetContentView(Resource.Layout.Main);

            // StartService, StopService, the permission code and RestartAndroidAppLikeAPig reach
            // the activity through this shared reference, so it is set before StartService is
            // called below.
            AndroidContext.Instance.MainActivity = this;

            // The barcode reader is created here only when the engine's platform layer already
            // exists; otherwise the OnResume call with its false argument creates it.
            if (WorkflowEngine.PlatformSpecific != null)
            {
                AndroidBarcodeReader.CreateBarcodeReader();
            }

            // Each back stack change calls OnBackStackChanged, which toggles the action bar Up
            // button through ShouldDisplayHomeUp.
            SupportFragmentManager.AddOnBackStackChangedListener(this);

            // Binds the workflow service on a fresh start with no saved state, or when a recreated
            // activity has no service binder; a recreated activity that still has a binder keeps
            // it.
            if (bundle == null || AndroidContext.Instance.ServiceBinder == null)
                StartService();

            if (Intent != null)
            {
                // The boolean result is ignored; when the workflow is already running, OnStart
                // calls AutoLoginThroughUrlTokens.
                RegisterUrlTokenIntent(Intent);
            }
        }

        // Fetches the default NFC adapter on the UI thread through AndroidContext.RunOnUiThread
        // and, when resumeRfid is true, enables foreground dispatch at once; a failed response
        // from that call is returned as it is, otherwise a new successful response is built.
        internal IWorkflowResponse StartRfid(bool resumeRfid)
        {
            IWorkflowResponse workflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                nfcAdapter = NfcAdapter.GetDefaultAdapter(this);
                if (resumeRfid)
                {
                    ResumeRfid();
                }
            });

            return !workflowResponse.Succeeded ? workflowResponse : new WorkflowResponse(true);
        }
        // Registers the Syncfusion license for the process; an exception is logged with its
        // message and not rethrown, so OnCreate continues.
        private static void InitSyncfusion()
        {
            try
            {
                Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            }
            catch (Exception exception)
            {
                LoggingTools.LogError("MainActivity::InitSyncfusion " + exception.Message, exception);
            }
        }

        // Runs on every start of the activity, not only the first: the HTTP settings are applied
        // again each time and the workflow is launched only when WorkflowManager reports it is not
        // running.
        protected override void OnStart()
        {
            base.OnStart();
            try
            {
                // These ServicePointManager settings apply to the whole process: a DNS refresh
                // timeout of 0 stops cached lookups from being reused, Nagle is off so small
                // requests are sent without delay, and up to 1000 connections per host are
                // allowed.
                ServicePointManager.DnsRefreshTimeout = 0;
                ServicePointManager.UseNagleAlgorithm = false;
                ServicePointManager.DefaultConnectionLimit = 1000;

                // When the workflow already runs, as when the user comes back to the activity,
                // only auto-login from URL tokens is retried; any exception is logged and rethrown
                // to the framework.
                if (!WorkflowManager.IsRunning)
                {
                    WorkflowLauncher.LaunchWorkflow();
                }
                else
                {
                    WorkflowManager.AutoLoginThroughUrlTokens();
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnStart)}()", exception);
                throw;
            }
        }

        // Enables NFC foreground dispatch so tag intents come to this activity while it is in
        // front; it is called from OnResume and from StartRfid, and exceptions are logged and
        // rethrown.
        private void ResumeRfid()
        {
            try
            {
                if (nfcAdapter == null)
                {
                    return;
                }

                var tagDetected = new IntentFilter(NfcAdapter.ActionTagDiscovered);
                var ndefDetected = new IntentFilter(NfcAdapter.ActionNdefDiscovered);
                var techDetected = new IntentFilter(NfcAdapter.ActionTechDiscovered);
                // Tag, NDEF and tech filters are all registered, but OnNewIntent acts only on
                // tag-discovered intents and returns early for the other two.
                var filters = new[] { ndefDetected, tagDetected, techDetected };
                // Targets this same activity with SingleTop, which together with the SingleTask
                // launch mode delivers the tag to OnNewIntent of the running instance instead of
                // starting another one.
                var intent = new Intent(this, GetType())
                    .AddFlags(ActivityFlags.SingleTop);
                // From Android 12 (API 31, S) a PendingIntent needs an explicit mutability flag;
                // Mutable lets the system add the tag extras, and older versions get no flags.
                PendingIntent pendingIntent = PendingIntent.GetActivity(
                    this,
                    requestCode: 0,
                    intent,
                    Build.VERSION.SdkInt >= BuildVersionCodes.S
                        ? PendingIntentFlags.Mutable
                        : 0);
                // Passing null tech lists applies no tech filter; Android accepts this call only
                // while the activity is in the foreground, which matches its call from OnResume.
                nfcAdapter.EnableForegroundDispatch(this, pendingIntent, filters, null);
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(ResumeRfid)}()", exception);
                throw;
            }
        }
        // If base.OnResume throws, the activity is recreated and nothing else runs; otherwise NFC
        // dispatch is enabled, the handlers are reattached, the barcode reader is rebuilt and
        // engine environment states are deleted.
        protected override void OnResume()
        {
            try
            {
                base.OnResume();
            }
            catch (Java.Lang.RuntimeException)
            {
                // A Java RuntimeException from base.OnResume leads straight to Recreate without
                // logging; other exceptions are logged first.
                Recreate();
                return;
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnResume)}()", exception);
                Recreate();
                return;
            }
            ResumeRfid();

            try
            {
                // Removing before adding keeps each handler attached once, since OnCreate already
                // added them and removing an absent delegate does nothing; the Java default
                // uncaught handler is not touched here.
                AndroidEnvironment.UnhandledExceptionRaiser -= AndroidEnvironmentUnhandledExceptionRaiser;
                AppDomain.CurrentDomain.UnhandledException -= CurrentDomainUnhandledException;

                AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentUnhandledExceptionRaiser;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
                TaskScheduler.UnobservedTaskException -= TaskSchedulerOnUnobservedTaskException;
                TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
                // Rebuilds the reader on every resume after OnPause destroyed it.
                AndroidBarcodeReader.CreateBarcodeReader(false);
                // Runs on each resume; an exception anywhere in this block is logged and rethrown.
                WorkflowManager.DeleteWorkflowEngineEnvironmentStates();
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnResume)}()", exception);
                throw;
            }
        }

        // base.OnPause runs first, then the barcode reader is torn down; a failure there is logged
        // and rethrown.
        protected override void OnPause()
        {
            base.OnPause();
            try
            {
                AndroidBarcodeReader.DestroyBarcodeReader();
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnPause)}()", exception);
                throw;
            }
        }

        // Engine environment states are deleted on stop only when the application exit flag is
        // set; a failure there is logged and swallowed, so base.OnStop still runs.
        protected override void OnStop()
        {
            try
            {
                if (AndroidPlatformSpecific.applicationExitInvoked)
                {
                    WorkflowManager.DeleteWorkflowEngineEnvironmentStates();
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnStop)}::DeleteWorkflowEngineEnvironmentStates()", exception);
            }
            try
            {
                base.OnStop();
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnStop)}()", exception);
                throw;
            }
        }

        // Runs three independent silent blocks in order: workflow cleanup, release of resources
        // with handler removal and base.OnDestroy, then a kill of the process itself.
        protected override void OnDestroy()
        {
            // Cleanup runs on a pool task and is waited for at most 3 seconds; if it takes longer
            // the wait times out, its result is discarded and OnDestroy continues while the task
            // runs on until the process is killed below.
            MiscTools.CallInSilent(() => (Task.Run(() =>
            {
                MiscTools.CallInSilent(() =>
                {
                    WorkflowManager.DeleteWorkflowEngineEnvironmentStates();
                    StopService();
                    WorkflowLauncher.DestroyWorkflow();
                }, false);
            })).Wait(TimeSpan.FromSeconds(3)).DoNothing());

            MiscTools.CallInSilent(() =>
            {
                MiscTools.CallInSilent(() =>
                {
                    // Each resource is null-checked, released and set to null, so a repeated
                    // teardown skips it; separate CallInSilent wrappers keep a failure with the
                    // timer from skipping the USB receiver.
                    if (AndroidPlatformSpecific.MidnightTimerHandler == null)
                    {
                        return;
                    }
                    AndroidPlatformSpecific.MidnightTimerHandler.SafeDispose();
                    AndroidPlatformSpecific.MidnightTimerHandler = null;
                }, false);
                MiscTools.CallInSilent(() =>
                {
                    if (AndroidPlatformSpecific.UsbBroadcastReceiver == null)
                    {
                        return;
                    }
                    // Goes through the overridden UnregisterReceiver, which swallows the Java
                    // error raised for a receiver that is not registered.
                    AndroidContext.Instance.MainActivity.UnregisterReceiver(AndroidPlatformSpecific.UsbBroadcastReceiver);
                    AndroidPlatformSpecific.UsbBroadcastReceiver.SafeDispose();
                    AndroidPlatformSpecific.UsbBroadcastReceiver = null;
                }, false);

                // Handlers added in OnCreate and OnResume are removed before base.OnDestroy.
                AndroidEnvironment.UnhandledExceptionRaiser -= AndroidEnvironmentUnhandledExceptionRaiser;
                AppDomain.CurrentDomain.UnhandledException -= CurrentDomainUnhandledException;
                TaskScheduler.UnobservedTaskException -= TaskSchedulerOnUnobservedTaskException;
                base.OnDestroy();
            }, false);

            MiscTools.CallInSilent(() =>
            {
                // Ends the whole process after teardown, so the next launch starts a new process
                // with fresh static state.
                Process.KillProcess(Process.MyPid());
            }, false);
        }

        // Binds with AutoCreate, which creates the service if it is not running; the shared
        // AndroidWorkflowServiceConnection instance has to be the same one StopService later
        // unbinds.
        internal static void StartService()
        {
            Intent serviceToStart = new Intent(Application.Context, typeof(AndroidWorkflowService));
            AndroidContext.Instance.MainActivity.BindService( serviceToStart, AndroidWorkflowServiceConnection.Instance, Bind.AutoCreate );
        }

        // Android throws when unbinding a connection that is not bound; the error is logged only
        // as a warning through the platform layer, and not at all when PlatformSpecific is null.
        private static void StopService()
        {
            try
            {
                AndroidContext.Instance.MainActivity.UnbindService(AndroidWorkflowServiceConnection.Instance);
            }
            catch (Exception exception)
            {
                WorkflowEngine.PlatformSpecific?.LogWarn(null, $"{nameof(MainActivity)}::{nameof(StopService)}()", exception);
            }
        }

        // Because the activity attribute lists these configuration changes, Android calls this
        // instead of restarting the activity on rotation, resizing, locale change and the like; a
        // failure is only logged.
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            try
            {
                base.OnConfigurationChanged(newConfig);
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnConfigurationChanged)}()", exception, false);
            }
        }

        // Logs a warning, asks MiscTools to reduce memory use, then calls the base; any Java or
        // managed exception is ignored.
        public override void OnLowMemory()
        {
            try
            {
                WorkflowEngine.PlatformSpecific?.LogWarn(null, "Memory level low. The application will be killed soon");
                MiscTools.ReduceMemoryUsage();
                base.OnLowMemory();
            }
            catch (Java.Lang.RuntimeException javaException)
            {
                javaException.IgnoreThisException();
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }
        }

        // Autofill exists from API 26; NoExcludeDescendants excludes the decor view and every view
        // under it from autofill, and exceptions are ignored.
        private void DisableAutofill()
        {
            try
            {
                if ((int)Build.VERSION.SdkInt >= 26 && Window != null)
                {
                    Window.DecorView.ImportantForAutofill = ImportantForAutofill.NoExcludeDescendants;
                }
            }
            catch (Java.Lang.RuntimeException javaException)
            {
                javaException.IgnoreThisException();
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }
        }

        // This override and the three after it only call the base method and swallow any Java or
        // managed exception it raises.
        public override void OnTrimMemory(TrimMemory level)
        {
            try
            {
                base.OnTrimMemory(level);
            }
            catch (Java.Lang.RuntimeException javaException)
            {
                javaException.IgnoreThisException();
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            try
            {
                base.OnWindowFocusChanged(hasFocus);
            }
            catch (Java.Lang.RuntimeException javaException)
            {
                javaException.IgnoreThisException();
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }
        }

        public override void OnDetachedFromWindow()
        {
            try
            {
                base.OnDetachedFromWindow();
            }
            catch (Java.Lang.RuntimeException javaException)
            {
                javaException.IgnoreThisException();
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }
        }

        // Swallowing the error Android raises for a receiver that is not registered lets OnDestroy
        // and other callers unregister without checking first.
        public override void UnregisterReceiver(BroadcastReceiver receiver)
        {
            try
            {
                base.UnregisterReceiver(receiver);
            }
            catch (Java.Lang.RuntimeException javaException)
            {
                javaException.IgnoreThisException();
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }
        }

        // If dispatch throws, the exception is ignored and false is returned, reporting the touch
        // as not consumed.
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            try
            {
                return base.DispatchTouchEvent(ev);
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
                return false;
            }
        }

        /// <summary>
        /// Contrôle de l'état de l'application vis à vis de sa mise à jour
        /// Une mise à jour de l'application (philosophie google) provoque le kill de l'application en arrière plan,
        /// afin de redémarrer sur une application toute neuve, on va contrôler l'état de l'application
        /// </summary>
        private void CheckAppReplacingState()
        {
            try
            {
                // A non-null Resources is the only test: when present the method returns, when
                // null the process is killed, and a failure is logged without rethrowing.
                if (Resources != null)
                {
                    return;
                }
                Process.KillProcess(Process.MyPid());
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(CheckAppReplacingState)}()", exception, false);
            }
        }

        private void ShouldDisplayHomeUp()
        {
            // Either may be null, for instance when the theme provides no action bar; the Up
            // button is then left as it is.
            if (SupportFragmentManager == null || ActionBar == null)
                return;

            //Enable or disable the "up" button depending on the presence of elements to pop
            ActionBar.SetDisplayHomeAsUpEnabled(SupportFragmentManager.BackStackEntryCount > 0);
        }

        public void OnBackStackChanged()
        {
            ShouldDisplayHomeUp();
        }

        // A fragment implementing IBackPressed handles back itself; otherwise the task moves to
        // the background instead of finishing, so the activity and workflow stay alive.
        public override void OnBackPressed()
        {
            try
            {
                if ((AndroidContext.Instance.GetCurrentFragment() is IBackPressed backFragment))
                {
                    backFragment.OnBackPressed();
                }
                else
                {
                    MoveTaskToBack(true);
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnBackPressed)}()", exception, false);
            }
        }

        // A long press on a mission list is turned into its double-click action and no menu is
        // built: without an OnDoubleClick action nothing happens, otherwise the pressed row is
        // checked and DoDoubleClick runs in a task; other views get the default menu.
        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            try
            {
                switch (v)
                {
                    case TransportListBox.MissionListWrapper list:
                    {
                        // contextuel menu
                        if ( string.IsNullOrWhiteSpace(list.MissionList.OnDoubleClick) )
                        {
                            return;
                        }
                        // For an AdapterView the menu info is an AdapterContextMenuInfo, whose
                        // Position is the pressed row.
                        var info = (AdapterView.AdapterContextMenuInfo)menuInfo;
                        list.SetItemChecked(info.Position, true);
                        MiscTools.RunTask(() =>
                        {
                            list.MissionList.DoDoubleClick();
                        }, nameof(OnCreateContextMenu) + "::" + nameof(list.MissionList.DoDoubleClick));
                        break;
                    }
                    default:
                        base.OnCreateContextMenu(menu, v, menuInfo);
                        break;
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnCreateContextMenu)}()", exception, false);
            }
        }

        // Marks every exception handled first, so it does not end the process even if the
        // filtering below fails; web, out-of-memory and disk-full errors are dropped, known
        // scanner and camera errors go to the platform logger, and the rest to LoggingTools.
        private static void AndroidEnvironmentUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            // Le signal handler est un patch de Mono pour intercepter les ThreadAbortExecption,
            // si l'on veut pouvoir interce^pter des exceptions android, il faut déinstaller ces handler
            Mono.Runtime.RemoveSignalHandlers();
            try
            {
                e.Handled = true;

                if (e.Exception is WebException ||
                    e.Exception.InnerException is WebException ||
                    e.Exception is OutOfMemoryException)
                {
                    return;
                }
                if (e.Exception.Message.StartsWith("Disk full"))
                {
                    return;
                }
                // One stack trace check and two message checks catch barcode scanner and camera
                // preview errors; these go to PlatformSpecific.LogError, which is skipped when
                // PlatformSpecific is null.
                if (e.Exception.Message.SafeContains("array too small. numBytes/offset wrong")
                    || e.Exception.StackTrace.SafeContains("ZXing.Mobile.ZxingActivity")
                    || e.Exception.Message.SafeContains("startPreview failed"))
                {
                    WorkflowEngine.PlatformSpecific?.LogError(null, "AndroidEnvironmentUnhandledExceptionRaiser: " + e.Exception.GetDetailedMessage(), e.Exception);
                    return;
                }
                LoggingTools.LogError("AndroidEnvironmentUnhandledExceptionRaiser: " + e.Exception.GetDetailedMessage(), e.Exception);
            }
            catch (Exception exception1)
            {
                exception1.DoNothing();
            }
            finally
            {
                // le signal handle doit être réinstaller, car il est employé pour catcher les ThreadAbortExecption de Monodroid
                Mono.Runtime.InstallSignalHandlers();
            }
        }

        // Filters on InnerException, the first exception inside the task's AggregateException:
        // disposal, cancellation, nested aggregate, web and out-of-memory errors are dropped,
        // disk-full and scanner errors are treated as in the Android handler, and the rest is
        // logged.
        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Le signal handler est un patch de Mono pour intercepter les ThreadAbortExecption,
            // si l'on veut pouvoir interce^pter des exceptions android, il faut déinstaller ces handler
            Mono.Runtime.RemoveSignalHandlers();
            try
            {
                if (e.Exception.InnerException is ObjectDisposedException
                    || e.Exception.InnerException is AggregateException
                    || e.Exception.InnerException is System.OperationCanceledException
                    || e.Exception.InnerException is Android.OS.OperationCanceledException
                    || e.Exception.InnerException is WebException
                    || e.Exception.InnerException is OutOfMemoryException)
                {
                    return;
                }
                // InnerException can be null, so it is checked here before its Message is read;
                // the type tests above simply fail on null.
                if (e.Exception.InnerException != null && e.Exception.InnerException.Message.StartsWith("Disk full"))
                {
                    return;
                }
                if(e.Exception.InnerException != null && (e.Exception.InnerException.Message.SafeContains("array too small. numBytes/offset wrong")
                   || e.Exception.InnerException.StackTrace.SafeContains("ZXing.Mobile.ZxingActivity")))
                {
                    WorkflowEngine.PlatformSpecific?.LogError(null, $"{nameof(MainActivity)}::{nameof(TaskSchedulerOnUnobservedTaskException)}", e.Exception);
                    return;
                }
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(TaskSchedulerOnUnobservedTaskException)}", e.Exception);
            }
            catch (Exception exception)
            {
                exception.DoNothing();
            }
            finally
            {
                // le signal handle doit être réinstaller, car il est employé pour catcher les ThreadAbortExecption de Monodroid
                Mono.Runtime.InstallSignalHandlers();
            }
        }

        // ExceptionObject is not always an Exception, in which case the cast yields null and null
        // is logged; a ThreadAbortException has its abort cancelled through Thread.ResetAbort.
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Le signal handler est un patch de Mono pour intercepter les ThreadAbortExecption,
            // si l'on veut pouvoir interce^pter des exceptions android, il faut déinstaller ces handler
            Mono.Runtime.RemoveSignalHandlers();
            try
            {
                Exception exception = e.ExceptionObject as Exception;
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(CurrentDomainUnhandledException)}", exception);
                if (exception is ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
            }
            catch (Exception e2)
            {
                e2.DoNothing();
            }
            finally
            {
                // le signal handle doit être réinstaller, car il est employé pour catcher les ThreadAbortExecption de Monodroid
                Mono.Runtime.InstallSignalHandlers();
            }
        }

        // Returns true only when the device has no known embedded scanner, the key is not Back,
        // wedge mode or Bluetooth scanner support is on, and the current form defines an OnScan
        // action; any failure gives false.
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool ShouldHandleKeycode(Keycode keyCode)
        {
            try
            {
                if (AndroidBarcodeReader.hasWellKnownEmbeddedBarcodeScanner || keyCode == Keycode.Back)
                {
                    return false;
                }
                // A missing engine, options object or form leads to false through the
                // null-conditional chain.
                var options = WorkflowManager.CurrentEngine?.Options?.BarcodeReader;
                if (options != null && (options.AutoriserCodeABarresEnModeWedge || options.ActiverSupportLecteurCodeABarresBluetooth))
                {
                    FormBaseAbstract formBaseAbstract = WorkflowManager.CurrentEngine?.ScreenController?.CurrentScreen?.Form;
                    if (formBaseAbstract != null && !string.IsNullOrEmpty(formBaseAbstract.OnScan))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
                return false;
            }
        }

        // Key-down events that ShouldHandleKeycode accepts and that do not come from the soft
        // keyboard are consumed here; key-up events and everything else go to the base class, and
        // an exception is ignored with the event reported as consumed.
        public override bool DispatchKeyEvent(KeyEvent e)
        {
            try
            {
                if (e.Action == KeyEventActions.Down
                    && ShouldHandleKeycode(e.KeyCode)
                    && !e.Flags.HasFlag(KeyEventFlags.SoftKeyboard))
                {
                    // Enter ends a scan: a non-empty buffer is sent to the form's ScanHandling in
                    // a task, then the buffer is emptied, even when it was already empty.
                    if (e.KeyCode == Keycode.Enter)
                    {
                        if (!string.IsNullOrEmpty(barCode))
                        {
                            // The task runs later, so it gets this local copy; barCode itself is
                            // reset on the next line and may already hold the next scan when the
                            // task runs.
                            String safeCopy = barCode;
                            MiscTools.RunTask(() =>
                            {
                                WorkflowManager.CurrentEngine?.ScreenController?.CurrentScreen.Form?.ScanHandling(safeCopy);
                            }, nameof(DispatchKeyEvent));
                        }
                        barCode = String.Empty;
                    }
                    else
                    {
                        if (e.UnicodeChar > 0)
                        {
                            string c = char.ConvertFromUtf32(e.UnicodeChar);
                            if (!string.IsNullOrEmpty(c))
                            {
                                // A \b character removes the last buffered character instead of
                                // being appended; for example A, B, \b, C and then Enter send AC
                                // to ScanHandling.
                                if (c == "\b")
                                {
                                    if (barCode.Length > 0)
                                    {
                                        barCode = barCode.Remove(barCode.Length - 1, 1);
                                    }
                                }
                                else
                                {
                                    this.barCode += c;
                                }
                                // Checked after every change, so the buffer is cleared on the
                                // first character beyond QrCodeMaxCharacters.
                                if (barCode.Length > QrCodeMaxCharacters)
                                {
                                    LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(DispatchKeyEvent)}() Barcode length too high!");
                                    barCode = String.Empty;
                                }
                            }
                        }
                    }
                    // Returning true consumes the key, so the focused view never receives scanner
                    // input.
                    return true;
                }
                return base.DispatchKeyEvent(e);
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
                return true;
            }
        }

        // The Home item is the Up button enabled by ShouldDisplayHomeUp and pops one back stack
        // entry; a null item throws into the catch, which logs and returns false.
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (item == null)
                {
                    throw new ArgumentNullException(nameof(item));
                }
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    SupportFragmentManager.PopBackStack();
                    return true;
                }
                return base.OnOptionsItemSelected(item);
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnOptionsItemSelected)}()", exception, false);
                return false;
            }
        }

        // Accepts only view intents whose data string contains the token host and path, compared
        // without case, and passes the whole string to WorkflowManager; returns whether
        // registration succeeded, or false when the intent does not apply.
        private static bool RegisterUrlTokenIntent(Intent intent)
        {
            if (intent.Action != Intent.ActionView
                || intent.DataString.IsNullOrWhiteSpace()
                || !intent.DataString.Contains("dispatch.example/token", StringComparison.OrdinalIgnoreCase)
               )
            {
                return false;
            }
            return WorkflowManager.RegisterUrlToken(intent.DataString);
        }

        // Tag-discovered intents report the tag id as a single RfidTag and then fall through to
        // the later checks; NDEF and tech intents return early; a view intent registers a URL
        // token, and an intent whose type extra marks mission alerting runs the popup action.
        protected override void OnNewIntent(Intent intent)
        {
            try
            {
                base.OnNewIntent(intent);
                if (intent.Action == NfcAdapter.ActionNdefDiscovered)
                {
                    return;
                }

                if (intent.Action == NfcAdapter.ActionTagDiscovered)
                {
                    // The tag extra may be missing, in which case nothing is reported.
                    Tag tag = (Tag)intent.GetParcelableExtra(NfcAdapter.ExtraTag);
                    if (tag != null)
                    {
                        WorkflowManager
                            .OnRfidTagReaded(new List<RfidTag>() { new RfidTag() { Id = tag.GetId() } });
                    }
                }
                if (intent.Action == NfcAdapter.ActionTechDiscovered)
                {
                    return;
                }

                if (RegisterUrlTokenIntent(intent))
                {
                }
                else if (intent.Extras != null && intent.GetStringExtra("type") == "MissionAlerting")
                {
                    // A popupid of 0, which is also the default when the extra is missing, is
                    // logged as an error and ignored.
                    var popupId = intent.GetIntExtra("popupid", 0);
                    if (popupId != 0)
                    {
                        string action = intent.GetStringExtra("action");
                        string guid = intent.GetStringExtra("guid");
                        // The engine is looked up by the guid extra, and the popup click runs in a
                        // task with a context from that engine only when IsInitialized holds for
                        // it.
                        var engine = WorkflowManager.TryGetEngineByGuid(guid);
                        if (engine.IsInitialized())
                        {
                            MiscTools.RunTask(() =>
                            {
                                Engine.Actions.DispatchMobile.MissionAlertingPopupAbstract.DoMissionClick(popupId, action, engine.CreateWorkflowContext());
                            }, "Popup " + nameof(Engine.Actions.DispatchMobile.MissionAlertingPopupAbstract) + "::" + nameof(Engine.Actions.DispatchMobile.MissionAlertingPopupAbstract.DoMissionClick));
                        }
                    }
                    else
                    {
                        WorkflowEngine.PlatformSpecific?.LogError(null, $"{nameof(MainActivity)}::{nameof(OnNewIntent)}() popupId <= 0");
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnNewIntent)}()", exception);
            }
        }

        // Successful results are routed by request code, most to tasks through MiscTools.RunTask;
        // a non-OK result matters only for 1892, where the power saving state is set to true
        // instead of false; exceptions are logged.
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                if ((int)resultCode == (int)Result.Ok)
                {
                    switch (requestCode)
                    {
                        case 1892:
                            MiscTools.RunTask(() =>
                            {
                                WorkflowManager.SetPowerSavingModeState(false);
                            }, nameof(WorkflowManager.SetPowerSavingModeState));
                            break;
                        // This branch calls FileUpload directly on the calling thread, unlike the
                        // photo and speech branches.
                        case 1890:
                        {
                            // Documents and other file
                            FileUpload.SetFileResultFromFilePicker(data.Data);
                        }
                            break;
                        case 1888:
                        {
                            //Camera photo
                            MiscTools.RunTask(() =>
                            {
                                Photo.SetPhotoResultFromCamera();
                            }, nameof(Photo.SetPhotoResultFromCamera));
                        }
                            break;
                        case 1889:
                        {
                            // From Gallery
                            MiscTools.RunTask(() =>
                            {
                                Photo.SetPhotoResultFromGallery(data.Data);
                            }, nameof(Photo.SetPhotoResultFromGallery));
                        }
                            break;
                        case 1891:
                        {
                            IList<string> results =
                                data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                            if (results.IsCollectionNullOrEmpty())
                            {
                                break;
                            }
                            // Candidates are ordered by word count, then by digit count, and the
                            // first is kept: for "set 12", "set twelve" and "12", "12" wins with
                            // one word, and "set twelve" would come before "set 12" with fewer
                            // digits.
                            string bestResult = results.OrderBy(item => item.Split(' ').Length)
                                                    .ThenBy(item => item.Count(char.IsDigit))
                                                    .First();
                            // The result is dropped when no workflow is running.
                            if (!WorkflowManager.IsRunning)
                            {
                                break;
                            }
                            MiscTools.RunTask(() =>
                            {
                                WorkflowManager.SetSpeechRecognitionResult(WorkflowManager.CurrentEngine, bestResult);
                            }, nameof(WorkflowManager.SetSpeechRecognitionResult));
                        }
                            break;
                    }
                }
                else
                {
                    if (requestCode == 1892)
                    {
                        MiscTools.RunTask(() =>
                        {
                            // power saving canceled
                            WorkflowManager.SetPowerSavingModeState(true);
                        }, nameof(WorkflowManager.SetPowerSavingModeState));
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnActivityResult)}()", exception);
            }
        }

        // Walks both arrays up to the smaller count; a denial is logged and, for fine location,
        // clears the GPS state, while a grant may chain requests: fine location asks for
        // background location on Android 10 and above and starts GPS, and storage or camera asks
        // for read storage.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                for (int i = 0; i < permissions.SafeListCount() && i < grantResults.SafeListCount(); i++)
                {
                    if (grantResults[i] == Permission.Denied)
                    {
                        if (permissions[i] == FlowManifest.Permission.AccessFineLocation)
                        {
                            WorkflowManager.SetGpsPermissionState(false);
                        }
                        AndroidFileLogger.Instance.Logger.Error("The driver refuse to grant the following permission: " + permissions[i]);
                    }
                    else
                    {
                        if (permissions[i] == FlowManifest.Permission.AccessFineLocation)
                        {
                            // Android 10 (Q) and later versions use different translation keys for
                            // the background location message; below Q no background request is
                            // made.
                            if (Build.VERSION.SdkInt == BuildVersionCodes.Q)
                            {
                                TryRequestPermission(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.Android.AccessBackgroundLocationAndroidQ", WorkflowManager.CurrentEngine.CreateWorkflowContext()), FlowManifest.Permission.AccessBackgroundLocation);
                            }
                            else if (Build.VERSION.SdkInt > BuildVersionCodes.Q)
                            {
                                TryRequestPermission(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.Android.AccessBackgroundLocation", WorkflowManager.CurrentEngine.CreateWorkflowContext()), FlowManifest.Permission.AccessBackgroundLocation);
                            }
                            WorkflowManager.SetGpsPermissionState(true);
                            // Needs the service bound by StartService, since GPS is started
                            // through the service binder.
                            AndroidContext.Instance.ServiceBinder.Service.StartGps();
                        }
                        if (permissions[i] == FlowManifest.Permission.WriteExternalStorage ||
                            permissions[i] == FlowManifest.Permission.Camera)
                        {
                            AndroidContext.Instance.MainActivity.TryRequestPermission(
                                EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.ReadExternalStorage", WorkflowManager.CurrentEngine.CreateWorkflowContext()), FlowManifest.Permission.ReadExternalStorage);
                        }
                        AndroidFileLogger.Instance.Logger.Info("The driver allowed the following permission: " + permissions[i]);
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingTools.LogError($"{nameof(MainActivity)}::{nameof(OnRequestPermissionsResult)}()", exception, false);
            }
        }

        // When the permission is already granted, GPS state becomes true for background location
        // on Android 11 (R) and above, or for fine location below R, and nothing else happens;
        // otherwise location permissions set GPS state false first.
        internal void TryRequestPermission(string message, string permission)
        {
            try
            {
                if (IsAllowedTo(permission))
                {
                    if ((int) Build.VERSION.SdkInt >= (int) BuildVersionCodes.R)
                    {
                        if (permission == FlowManifest.Permission.AccessBackgroundLocation)
                        {
                            WorkflowManager.SetGpsPermissionState(true);
                        }
                    }
                    else if (permission == FlowManifest.Permission.AccessFineLocation)
                    {
                        WorkflowManager.SetGpsPermissionState(true);
                    }
                    return;
                }
                if (permission == FlowManifest.Permission.AccessFineLocation
                    || permission == FlowManifest.Permission.AccessBackgroundLocation)
                {
                    WorkflowManager.SetGpsPermissionState(false);
                }
                // Location permissions always get the explanatory message box, as does any
                // permission whose rationale Android asks to show; the rest go straight to the
                // system dialog, whose answer comes back through OnRequestPermissionsResult.
                if (ActivityCompat.ShouldShowRequestPermissionRationale(this, permission)
                    || permission == FlowManifest.Permission.AccessBackgroundLocation
                    || permission == FlowManifest.Permission.AccessFineLocation)
                {
                    DeviceSpecific.AskPermissionMessageBox(message, permission);
                }
                else
                {
                    ActivityCompat.RequestPermissions(this, new[] { permission }, PermissionRequestId);
                }
            }
            catch (Exception exception)
            {
                AndroidFileLogger.Instance.Logger.Error(nameof(MainActivity) + "::" + nameof(TryRequestPermission), exception);
            }
        }

        // A failed check counts as not granted; even a failure while logging it is swallowed, so
        // the caller still gets false.
        internal bool IsAllowedTo(string permission)
        {
            try
            {
                return ContextCompat.CheckSelfPermission(this, permission) == Permission.Granted;
            }
            catch (Exception exception)
            {
                try
                {
                    AndroidFileLogger.Instance.Logger.Error(nameof(MainActivity) + "::" + nameof(IsAllowedTo), exception);
                }
                catch (Exception e2)
                {
                    e2.IgnoreThisException();
                }
                return false;
            }
        }

        // Request code for RequestPermissions calls; OnRequestPermissionsResult handles results
        // without checking it.
        internal const int PermissionRequestId = 100;

        // Returns true at once when granted; otherwise fine location clears GPS state, and while
        // the workflow runs a message is shown in a task and the app details settings open. The
        // result is false even after opening settings, so a caller has to check again later.
        internal bool EnsurePermission(string permission)
        {
            if (IsAllowedTo(permission))
            {
                if (permission == FlowManifest.Permission.AccessFineLocation)
                {
                    WorkflowManager.SetGpsPermissionState(true);
                }
                return true;
            }
            if (permission == FlowManifest.Permission.AccessFineLocation)
            {
                WorkflowManager.SetGpsPermissionState(false);
            }

            try
            {
                AndroidFileLogger.Instance.Logger.Info("The following permission is required: " + permission);
                if (WorkflowManager.IsRunning)
                {
                    MiscTools.RunTask(() =>
                    {
                        WorkflowEngine.PlatformSpecific.ModalInfoMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.AlertingMessages.PleaseEnableAllPermissions", null), WorkflowEngine.ApplicationName, null);
                    }, "PleaseEnableAllPermissions");
                }
            }
            catch (Exception exception)
            {
                exception.IgnoreThisException();
            }

            if (WorkflowManager.IsRunning)
            {
                // This intent action with a package URI opens the system settings page for this
                // app.
                Intent intent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS");
                intent.SetData(Android.Net.Uri.Parse("package:" + PackageName));
                AndroidContext.Instance.MainActivity.StartActivity(intent);
            }
            return false;
        }

        // Schedules a relaunch of the app's launch intent with ClearTop 2000 ms later on the main
        // looper, then kills its own process; EnsureSuccess is applied to the RunOnUiThread
        // response and any failure is logged as a warning.
        private static void RestartAndroidAppLikeAPig()
        {
            try
            {
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    Handler handler = new Handler(AndroidContext.GetLooper());
                    try
                    {
                        handler.PostDelayed(() =>
                        {
                            // The launch intent can be null, in which case no relaunch is started.
                            Intent i = AndroidContext.Instance.MainActivity.PackageManager?.GetLaunchIntentForPackage(AndroidContext.Instance.MainActivity.PackageName);
                            if (i == null)
                            {
                                return;
                            }
                            i.AddFlags(ActivityFlags.ClearTop);
                            AndroidContext.Instance.MainActivity.StartActivity(i);
                        }, 2000);
                    }
                    catch(Exception exception)
                    {
                        WorkflowResponse thisWorkflowResponse = new WorkflowResponse(exception);
                        thisWorkflowResponse.LogAsWarn();
                    }
                }).EnsureSuccess();
                Process.KillProcess(Process.MyPid());
            }
            catch(Exception exception)
            {
                WorkflowResponse thisWorkflowResponse = new WorkflowResponse(exception);
                thisWorkflowResponse.LogAsWarn();
            }
        }
    }
}
