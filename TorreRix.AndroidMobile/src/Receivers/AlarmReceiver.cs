using System;
using Android.Content;
using TorreRix.AndroidMobile.Tools;

namespace TorreRix.AndroidMobile.Receivers
{
    /// <summary>
    /// Receives the daily alarm set by NotificationScheduler.SetReminder and shows its
    /// notification (title and message are the intent's extras); tapping it starts MainActivity.
    /// </summary>
    [BroadcastReceiver]
    internal class AlarmReceiver : BroadcastReceiver
    {
        public AlarmReceiver()
        {
        }

        public AlarmReceiver(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // The receiver's own context is used, as ShowNotification asks.
            NotificationScheduler.ShowNotification(context, intent.GetStringExtra("title"), intent.GetStringExtra("message"));
        }
    }
}
