/*
 * Turns a mission-alert popup view model into a high-priority Android system notification.
 * DisplayNotification builds it from Title and ViewModel.Label. On Android 8+ it also registers
 * the alert channel. It attaches a PendingIntent that reopens MainActivity with extras naming the
 * notification type, popup id, click action and engine Guid. Errors are logged and returned as a
 * failed WorkflowResponse instead of being thrown.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.AndroidMobile
{
    /// <summary>
    /// Title, ViewModel and OnClickAction used below come from MissionAlertingPopupAbstract.
    /// </summary>
    internal class MissionAlertingPopup : MissionAlertingPopupAbstract, IDisplayNotification
    {
        #region Constructors
        public MissionAlertingPopup(MissionAlertingPopupViewModel viewModel, string action) : base(viewModel, action)
        {
        }
        #endregion //Constructors

        #region Fields
        /// <summary>
        /// Written as the value of the type extra on the launch intent; the other constants are the
        /// extra key names.
        /// </summary>
        public const string NotificationType = "MissionAlerting";
        public const string NotificationIndentTypeExtra = "type";
        public const string NotificationIndentPopupIdExtra = "popupid";
        public const string NotificationIndentActionExtra = "action";
        public const string NotificationIndentGuidExtra = "guid";

        /// <summary>
        /// Also serves as the channel's display name and description on Android 8+.
        /// </summary>
        internal const string NotificationChannelId = "Alerting";
        #endregion //Fields

        #region Methods

        /// <summary>
        /// Create and display a system notification
        /// </summary>
        /// <param name="notificationManager"></param>
        /// <returns></returns>
        public IWorkflowResponse DisplayNotification(NotificationManagerCompat notificationManager)
        {
            try
            {
                // PriorityMax and DefaultAll drive sound, vibration and heads-up display before
                // Android 8; from Android 8 the channel's importance and settings take over.
                var l = new NotificationCompat.Builder(AndroidContext.GetAndroidContentContext(), NotificationChannelId)
                    .SetContentTitle(Title)
                    .SetTicker(Title)
                    .SetContentText(ViewModel.Label)
                    .SetSmallIcon(Resource.Drawable.icon)
                    .SetPriority(NotificationCompat.PriorityMax)
                    .SetAutoCancel(true)
                    .SetDefaults(NotificationCompat.DefaultAll)
                    ;
                // The big-text style shows the whole label when the notification is expanded,
                // where the collapsed content text is cut to one line.
                var bigTextStyle = new NotificationCompat.BigTextStyle();
                bigTextStyle.BigText(ViewModel.Label);
                bigTextStyle.SetBigContentTitle(Title);
                l.SetStyle(bigTextStyle);

                // Channels exist only from API 26. Creating a channel whose id already exists
                // keeps the user's existing settings for it, so repeating this on every alert is
                // harmless.
                if (Build.VERSION.SdkInt >= Build.VERSION_CODES.O)
                {
                    var notificationChannel = new NotificationChannel(NotificationChannelId, NotificationChannelId, NotificationImportance.Max)
                    {
                        Description = NotificationChannelId,
                    };
                    l.SetChannelId(NotificationChannelId);
                    notificationChannel.LockscreenVisibility = NotificationVisibility.Public;
                    notificationChannel.EnableVibration(true);
                    notificationChannel.EnableLights(true);
                    notificationChannel.SetShowBadge(true);
                    notificationChannel.SetBypassDnd(true);
                    l.SetBadgeIconType(Resource.Drawable.icon);
                    var notificationManagerAndroid = (NotificationManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.NotificationService);
                    notificationManagerAndroid.CreateNotificationChannel(notificationChannel);
                }

                var intent = new Intent(AndroidContext.GetAndroidContentContext(), typeof(MainActivity));
                // With SingleTop plus ClearTop, a running MainActivity has the activities above it
                // closed and receives this intent as a new intent instead of being started again.
                intent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop);
                intent.PutExtra(NotificationIndentTypeExtra, NotificationType);
                intent.PutExtra(NotificationIndentPopupIdExtra, ViewModel.PopupId);
                intent.PutExtra(NotificationIndentActionExtra, OnClickAction);
                intent.PutExtra(NotificationIndentGuidExtra, ViewModel.CreateWorkflowContext().Engine.Guid);

                // The unchecked cast keeps only the low 32 bits of the tick count, so the id may
                // be negative; a Ticks value of 4294967301 (2^32 + 5) gives 5.
                var notificationId = (int)DateTime.Now.Ticks;
                // From Android 12 every PendingIntent must state Mutable or Immutable, or creating
                // it throws.
                if (Build.VERSION.SdkInt >= Build.VERSION_CODES.S)
                {
                    // The notification id is used as request code so each alert keeps its own
                    // PendingIntent and extras.
                    l.SetContentIntent(PendingIntent.GetActivity(AndroidContext.GetAndroidContentContext(),
                        notificationId,
                        intent,
                        PendingIntentFlags.UpdateCurrent|PendingIntentFlags.Mutable));
                }
                else
                {
                    // UpdateCurrent replaces the extras of an existing PendingIntent that has the
                    // same request code and matching intent.
                    l.SetContentIntent(PendingIntent.GetActivity(AndroidContext.GetAndroidContentContext(),
                        notificationId,
                        intent,
                        PendingIntentFlags.UpdateCurrent));
                }

                // Notifying with an id that is already showing replaces that notification.
                notificationManager.Notify(notificationId, l.Build());
                return new WorkflowResponse(true);
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, $"{nameof(MissionAlertingPopup)}::DisplayNotification", ex);
                return new WorkflowResponse(ex);
            }
        }
        
        #endregion Methods
    }
}
