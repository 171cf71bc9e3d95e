/*
 * Schedules, cancels and displays a daily reminder notification. SetReminder works out the next
 * occurrence of a clock time and arms a repeating daily alarm that broadcasts to AlarmReceiver,
 * with the title and message passed as extras. It can also record the schedule in shared
 * preferences. The removal path reads those preferences back: when a stored schedule is enabled
 * but the engine no longer configures one, it disables the receiver, cancels the alarm and wipes
 * the preferences. ShowNotification builds the notification itself, creating its channel on API 26
 * and later.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.OS;
using Android.App;
using TorreRix.AndroidMobile.Receivers;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Tools
{
    internal static class NotificationScheduler
    {
        /// <summary>
        /// Preference keys written by SetSharedPreferences and read back when deciding whether to
        /// remove the schedule.
        /// </summary>
        public const string NotificationSchedulingEnabledKey = "notification_scheduling_enabled";
        public const string MessageKey = "notification_scheduling_message";
        public const string TitleKey = "notification_scheduling_title";
        public const string HourKey = "notification_scheduling_hour";
        public const string MinuteKey = "notification_scheduling_minutes";

        /// <summary>
        /// Used as the channel id, the channel name and the channel description alike.
        /// </summary>
        internal const string NotificationChannelId = "Reminder";

        /// <summary>
        /// Example: at 14:30 with hour 9 and minutes 0, today's 09:00 has already passed, so the
        /// target moves to 09:00 tomorrow. The first alarm then fires 18.5 hours from now and
        /// repeats every day after. A time exactly equal to now fires immediately.
        /// </summary>
        internal static void SetReminder(int hour, int minutes, Context context, bool setSharedPreferences = true, string message = null, string title = null, WorkflowEngine currentWorkflowEngine = null)
        {
            var dtNow = DateTime.Now;
            var dateTimeToNotify = dtNow.Date.AddHours(hour).AddMinutes(minutes);
            var dateTimeToNotifyAdjusted = dtNow <= dateTimeToNotify ? dateTimeToNotify : dateTimeToNotify.AddDays(1);

            var intent = new Intent(context, typeof(AlarmReceiver));
            intent.SetFlags(ActivityFlags.IncludeStoppedPackages);

            // A blank message or title falls back to the engine's values, or to an empty string
            // when no engine is given.
            intent.PutExtra("message", message.IsNullOrWhiteSpace() ? currentWorkflowEngine is null ? "" : currentWorkflowEngine.Options.MessagePlannificationAutomatique : message);
            intent.PutExtra("title", title.IsNullOrWhiteSpace() ? currentWorkflowEngine is null ? "" : currentWorkflowEngine.DisplayName : title);

            // Request code 0 with UpdateCurrent makes every call replace the same pending
            // broadcast, and DeleteCurrentReminder rebuilds that same one to cancel it. Android 12
            // and later require an explicit mutability flag.
            var pendingIntent = PendingIntent.GetBroadcast(context, 0, intent, Build.VERSION.SdkInt >= BuildVersionCodes.S ? PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent : PendingIntentFlags.UpdateCurrent); // PendingIntentFlags.CancelCurrent flag appears to not cancel the workflow service

            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // Stores the engine's message and display name rather than the message and title
            // arguments, and only when an engine is supplied.
            if (setSharedPreferences && currentWorkflowEngine is not null)
            {
                SetSharedPreferences(true, currentWorkflowEngine.Options.MessagePlannificationAutomatique, currentWorkflowEngine.DisplayName, hour, minutes);
            }
            // The delay is added to the time elapsed since boot rather than to wall-clock time,
            // and the wakeup alarm type wakes the device for it.
            alarmManager.SetRepeating(AlarmType.ElapsedRealtimeWakeup, SystemClock.ElapsedRealtime() + (long)(dateTimeToNotifyAdjusted - dtNow).TotalMilliseconds, AlarmManager.IntervalDay, pendingIntent);
        }

        private static void SetSharedPreferences(bool scheduledNotificationEnabled, string message, string title, int hour, int minutes)
        {
            var editor = AndroidContext.Instance.GetSharedPreferences().Edit();
            editor.PutBoolean(NotificationSchedulingEnabledKey, scheduledNotificationEnabled);
            editor.PutString(MessageKey, message);
            editor.PutString(TitleKey, title);
            editor.PutInt(HourKey, hour);
            editor.PutInt(MinuteKey, minutes);
            editor.Apply();
        }

        private static void ClearSharedPreferences()
        {
            var editor = AndroidContext.Instance.GetSharedPreferences().Edit();
            // Removes every key in these shared preferences, not just the scheduling ones.
            editor.Clear();
            editor.Apply();
        }

        /// <summary>
        /// Does nothing unless a schedule is stored and enabled and the engine's automatic launch
        /// option is blank. In that case it disables the receiver, cancels the alarm and clears the
        /// preferences. Errors are logged, not thrown.
        /// </summary>
        internal static void StaticHandleRemoveNotificationScheduling(WorkflowEngine currentWorkflowEngine)
        {
            try
            {
                var sharedPreferences = AndroidContext.Instance.GetSharedPreferences();
                // The defaults 25 and 61 lie outside any valid hour or minute, so they mark keys
                // that were never written.
                var oldHour = sharedPreferences.GetInt(HourKey, 25);
                var oldMinutes = sharedPreferences.GetInt(MinuteKey, 61);
                var oldScheduledNotificationEnabled = sharedPreferences.GetBoolean(NotificationSchedulingEnabledKey, false);
                if (oldHour == 25 ||
                    oldMinutes == 61 ||
                    !oldScheduledNotificationEnabled ||
                    !currentWorkflowEngine.Options.PlannifierLancementAutomatique.IsNullOrWhiteSpace())
                {
                    return;
                }

                DeleteCurrentReminder();
                ClearSharedPreferences();
            }
            catch (Exception ex)
            {
                LoggingTools.LogError($"{nameof(NotificationScheduler)}::StaticHandleRemoveNotificationScheduling()", ex, false);
            }
        }

        /// <summary>
        /// Disabling the AlarmReceiver component without killing the app stops broadcasts from
        /// reaching it. The pending intent built here matches the one SetReminder armed because the
        /// target class and request code are the same; extras don't count in that match.
        /// </summary>
        internal static void DeleteCurrentReminder()
        {
            var receiver = new ComponentName(AndroidContext.GetAndroidContentContext(), Java.Lang.Class.FromType(typeof(AlarmReceiver)).Name);
            AndroidContext.Instance.MainActivity.PackageManager.SetComponentEnabledSetting(receiver, ComponentEnabledState.Disabled, ComponentEnableOption.DontKillApp);

            var notificationIntent = new Intent(AndroidContext.GetAndroidContentContext(), typeof(AlarmReceiver));
            var alarmIntent = PendingIntent.GetBroadcast(AndroidContext.GetAndroidContentContext(), 0, notificationIntent, Build.VERSION.SdkInt >= BuildVersionCodes.S ? PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent : PendingIntentFlags.UpdateCurrent);
            var mAlarmManager = (AlarmManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.AlarmService);
            mAlarmManager.Cancel(alarmIntent);
            // Cancelling the pending intent itself, as well as the alarm, leaves it unusable for
            // any further send.
            alarmIntent.Cancel();
        }

        /// <summary>
        /// WARNING : Do not use activityContext here, there's a bug with RegisterReceiver
        /// </summary>
        internal static void ShowNotification(Context context, string title, string message)
        {
            // Returns silently when the given context yields no notification manager.
            var notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
            if (notificationManager is null)
            {
                return;
            }

            var builder = new NotificationCompat.Builder(AndroidContext.GetAndroidContentContext(), NotificationChannelId);
            builder.SetContentTitle(title);
            builder.SetTicker(title);
            builder.SetContentText(message);
            builder.SetSmallIcon(Resource.Drawable.NotificationIcon);
            builder.SetPriority((int)NotificationPriority.Max);
            builder.SetAutoCancel(true);
            builder.SetDefaults((int)NotificationDefaults.All);
            var bigTextStyle = new NotificationCompat.BigTextStyle();
            bigTextStyle.BigText(message);
            bigTextStyle.SetBigContentTitle(title);
            builder.SetStyle(bigTextStyle);

            // Channels exist only from API 26 on; the channel is created again with the same id on
            // each call.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(NotificationChannelId,
                                                      NotificationChannelId,
                                                      NotificationImportance.Max)
                {
                    Description = NotificationChannelId
                };
                builder.SetChannelId(NotificationChannelId);
                channel.LockscreenVisibility = NotificationVisibility.Public;
                channel.EnableVibration(true);
                channel.EnableLights(true);
                channel.SetShowBadge(true);
                channel.SetBypassDnd(true);
                builder.SetBadgeIconType(Resource.Drawable.NotificationIcon);
                ((NotificationManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.NotificationService)).CreateNotificationChannel(channel);
            }

            var startMainActivityIntent = new Intent(AndroidContext.GetAndroidContentContext(), typeof(MainActivity));
            // Tapping the notification opens MainActivity, reusing an instance already on top and
            // clearing any activities above an existing one.
            startMainActivityIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);

            builder.SetContentIntent(PendingIntent.GetActivity(AndroidContext.GetAndroidContentContext(), 0, startMainActivityIntent, Build.VERSION.SdkInt >= BuildVersionCodes.S ? PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent : PendingIntentFlags.UpdateCurrent));
            // The id comes from the current tick count cast to int, so successive notifications
            // get different ids and don't replace each other.
            notificationManager.Notify((int)DateTime.Now.Ticks, builder.Build());
        }
    }
}
