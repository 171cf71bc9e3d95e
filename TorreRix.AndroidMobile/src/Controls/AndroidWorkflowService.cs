/*
 * Runs as an Android bound, foreground service that owns the workflow's location service,
 * text-to-speech and background tasks. OnCreate builds the binder, shows an ongoing notification
 * through StartForeground, and creates text-to-speech on API 19 or later; OnStartCommand asks for
 * sticky restarts. Clients reach the instance through AndroidWorkflowServiceBinder from OnBind.
 * GPS needs RegisterGpsStartParameters before StartGps, which after a 500 ms delay creates a
 * location service chosen by API level and starts updates. EnsureGpsOn, StopGps and IsGpsStarted
 * act on that instance, and OnDestroy disposes it together with text-to-speech.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using TorreRix.AndroidMobile.Services;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using ZXing;
using static TorreRix.Engine.Controllers.GlobalPositioningSystemController;
using Handler = Android.OS.Handler;

namespace TorreRix.AndroidMobile.Controls
{
    [Service]
    internal class AndroidWorkflowService : Service
    {
        /// <summary>
        /// Created once in OnCreate and handed to every OnBind caller.
        /// </summary>
        private IBinder binder;
        /// <summary>
        /// Notification id passed to StartForeground.
        /// </summary>
        private const Int32 ServiceNotifcationId = 4242;

        /// <summary>
        /// Null until StartGps's delayed callback creates it. StopGps does not clear it, so
        /// IsGpsStarted stays true after stopping, and a later StartGps reuses this instance.
        /// </summary>
        private ILocationService locationService;
        /// <summary>
        /// Stays null below API 19, which makes SpeakText a no-op.
        /// </summary>
        private AndroidTextToSpeechService textToSpeechService;
        /// <summary>
        /// Used both as the channel id and as the channel name, for the channel and for the
        /// builder.
        /// </summary>
        internal const String NotificationChannelId = "BackgroundService";
        /// <summary>
        /// Read inside StartGps's delayed callback when it runs, so a registration made before the
        /// 500 ms delay ends is the one used.
        /// </summary>
        private GpsStartParameters gpsStartParameters;

        public AndroidWorkflowService(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public AndroidWorkflowService()
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            binder = new AndroidWorkflowServiceBinder(this);

            var mgr = GetSystemService(NotificationService) as NotificationManager;

            // With a current engine, the notification shows its display name and a localized
            // message; otherwise it shows the application name and fixed text.
            var engine = WorkflowManager.CurrentEngine;
            if (engine != null)
            {
                ShowNotification(engine.DisplayName, EmbeddedLocalization.GetTranslation("Dispatch.Messages.Basics.PushToOpen", engine.CreateWorkflowContext()));
            }
            else
            {
                ShowNotification(WorkflowEngine.ApplicationName, "Appuyez pour ouvrir");
            }

            // Text-to-speech is created only when the SDK level is 19 or higher.
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                textToSpeechService = new AndroidTextToSpeechService();
            }
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Sticky lets Android restart the service after killing it; the intent and flags are
            // ignored.
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            // Teardown disposes the location service, removes the foreground notification, then
            // disposes text-to-speech. Any exception is logged as fatal, and base.OnDestroy still
            // runs.
            try
            {
                if (locationService != null)
                {
                    locationService.SafeDispose();
                    locationService = null;
                }
                StopForeground(true);

                if (textToSpeechService != null)
                {
                    textToSpeechService.SafeDispose();
                    textToSpeechService = null;
                }
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogFatal(null, "AndroidWorkflowService::OnDestroy", ex);
            }
            base.OnDestroy();
        }

        public override IBinder OnBind(Intent intent)
        {
            try
            {
                return binder;
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogFatal(null, "AndroidWorkflowService::OnBind", ex);
                return null;
            }
        }

        public int StartApiWorker(AndroidDispatchWorkflowBackgroundWorker apiWorker)
        {
            // The task is hinted as long-running; its Id is returned so the caller can identify
            // it.
            Task t = new Task(apiWorker.AndroidApiWorkerDoWork, TaskCreationOptions.LongRunning);
#pragma warning disable EPS06 // Await a Task instead of accessing its Result or calling Wait
            t.ConfigureAwait(false);
#pragma warning restore EPS06 // Await a Task instead of accessing its Result or calling Wait
            t.Start();
            return t.Id;
        }

        public void StartBackgroundTask(System.Threading.Tasks.Task taskToLauch)
        {
            // Only a task in the Created state is accepted; null, or a task that was already
            // started, throws.
            if (taskToLauch == null)
            {
                throw new ArgumentNullException("taskToLauch");
            }
            if (taskToLauch.Status != System.Threading.Tasks.TaskStatus.Created)
            {
                throw new ArgumentException("Task to lauch must be in Created state", "taskToLauch");
            }
            if (taskToLauch.Status != System.Threading.Tasks.TaskStatus.Running)
            {
                taskToLauch.Start();
            }
        }

        public void RegisterGpsStartParameters(GpsStartParameters parameters)
        {
            gpsStartParameters = parameters;
        }

        public void StartGps()
        {
            // Without registered parameters, StartGps does nothing.
            if (gpsStartParameters == null)
            {
                return;
            }
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The work is posted to a Handler on AndroidContext's looper with a 500 ms delay.
                // EnsureSuccess covers only the posting, not the delayed work.
                new Handler(AndroidContext.GetLooper()).PostDelayed(() =>
                {
                    try
                    {
                        if (locationService == null)
                        {
                            if (gpsStartParameters.Debug)
                            {
                                LoggingTools.LogDebug("AndroidWorflowService::StartGps() with new LocationService", gpsStartParameters);
                            }
                            // The API level picks the implementation: 30 and up uses 30More, below
                            // 24 uses 23Less, and 24–29 uses 24More; for example, API 26 gets
                            // 24More.
                            if ((int)Build.VERSION.SdkInt >= 30)
                            {
                                locationService = new AndroidNativeLocationService30More(this);
                            }
                            else
                            if ((int)Build.VERSION.SdkInt < 24)
                            {
                                locationService = new AndroidNativeLocationService23Less(this);
                            }
                            else
                            {
                                locationService = new AndroidNativeLocationService24More(this);
                            }
                        }
                        else if (gpsStartParameters.Debug)
                        {
                            LoggingTools.LogDebug("AndroidWorflowService::StartGps() with existing LocationService", gpsStartParameters);
                        }

                        // Updates are started on every call, including when an existing instance
                        // is reused.
                        locationService.StartListenerLocationUpdates(gpsStartParameters);
                    }
                    catch (Exception ex)
                    {
                        // Errors here occur later, on the looper, so they are only written to the
                        // file logger and never reach StartGps's caller.
                        AndroidFileLogger.Instance.Logger.Error("AndroidWorkflowService::StartGps", ex);
                    }
                }, 500);
            }).EnsureSuccess();
        }

        public void EnsureGpsOn(WorkflowContext workflowContext)
        {
            // Does nothing until StartGps has created a location service.
            if (locationService != null)
            {
                locationService.EnsureGpsOn(workflowContext);
            }
        }

        public void StopGps()
        {
            if (locationService != null)
            {
                locationService.StopListenerLocationUpdates();
            }
        }

        public Boolean IsGpsStarted()
        {
            return locationService != null;
        }

        public void SpeakText(String textToSpeech)
        {
            // Skipped when text-to-speech was never created, or when the text is null or blank.
            if (textToSpeechService == null || String.IsNullOrWhiteSpace(textToSpeech))
            {
                return;
            }
            textToSpeechService.Speak(textToSpeech);
        }

        #region private methods

        /// <summary>
        /// Shows the notification.
        /// </summary>
        /// <param name="title">Title.</param>
        /// <param name="message">Message.</param>
        private void ShowNotification(String title, String message)
        {
            try
            {
                // From API 31 on, the pending intent must state its mutability, so Mutable is
                // passed there and 0 on older levels; tapping the notification opens MainActivity.
                var pendingIntent = PendingIntent.GetActivity(this, 0, new Intent(this, typeof(MainActivity)), (int)Build.VERSION.SdkInt >= 31 ? PendingIntentFlags.Mutable : 0);
                var builder = new Android.Support.V4.App.NotificationCompat.Builder(this, NotificationChannelId);
                Notification notification;
                // The channel is created only on API 26 and later, with sound, lights and
                // vibration turned off and public lock-screen visibility.
                if ((int)Build.VERSION.SdkInt >= 26)
                {
                    NotificationChannel notificationChannel = new NotificationChannel(NotificationChannelId, NotificationChannelId, NotificationImportance.Default)
                    {
                        Description = "Background Service",
                    };
                    builder.SetOnlyAlertOnce(true);
                    builder.SetChannelId(NotificationChannelId);
                    notificationChannel.LockscreenVisibility = NotificationVisibility.Public;
                    notificationChannel.SetSound(null, null);
                    notificationChannel.EnableLights(false);
                    notificationChannel.EnableVibration(false);
                    var notificationManager = (NotificationManager)AndroidContext.GetAndroidContentContext().GetSystemService(NotificationService);
                    notificationManager.CreateNotificationChannel(notificationChannel);
                }

                builder.SetContentTitle(title);
                builder.SetContentText(message);
                builder.SetSound(null);
                builder.SetSmallIcon(Resource.Drawable.notification_icon_background);
                builder.SetContentIntent(pendingIntent);
                // An ongoing notification cannot be swiped away by the user.
                builder.SetOngoing(true);
                builder.SetPriority(3);

                notification = builder.Build();

                // Puts the service in the foreground with this notification. Any failure is logged
                // as an error through ?., so a missing PlatformSpecific does not throw a second
                // time.
                StartForeground(ServiceNotifcationId, notification);
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific?.LogError(null, "AndroidWorkflowService::ShowNotification", ex);
            }
        }
        #endregion

        #region AndroidWorkflowBinder

        /// <summary>
        /// Returned from OnBind; a bound client reads Service to call the service's methods
        /// directly.
        /// </summary>
        public class AndroidWorkflowServiceBinder : Binder
        {
            public AndroidWorkflowServiceBinder(AndroidWorkflowService service)
            {
                Service = service;
            }

            public AndroidWorkflowService Service { get; private set; }
        }
        #endregion
    }
}
