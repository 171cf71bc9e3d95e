using System;
using Android.App;
using Android.Content;
using TorreRix.Engine;


namespace TorreRix.AndroidMobile.Tools
{
	/// <summary>
	/// DetectUSB.
	/// </summary>
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.intent.action.ACTION_POWER_CONNECTED", "android.intent.action.ACTION_POWER_DISCONNECTED" })]
	internal class DetectUsb : BroadcastReceiver
	{
		#region Fields
		
		private static bool isConnected;

		#endregion


		#region Constructors

		public DetectUsb()
		{
		}

		public DetectUsb(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		#endregion


		#region Methods

		// Power and USB state broadcasts can repeat, so isConnected lets each dock notification
		// fire only on a real state change. The state is shared by all receiver instances, so a
		// new instance keeps the last known state. Power broadcasts carry no extras: their action
		// gives the state; the USB state broadcast gives it in its "connected" extra.
		public override void OnReceive(Context context, Intent intent)
		{
			if (intent.Action == Intent.ActionPowerConnected || (intent.Extras?.GetBoolean("connected") ?? false))
			{
				if (isConnected)
					return;

				isConnected = true;
				MiscTools.RunTask(WorkflowManager.NotifyCraddleConnected, "Dock connected");
			}
			else
			{
				if (!isConnected)
					return;

				MiscTools.RunTask(WorkflowManager.NotifyCraddleDisconnected, "Dock disconnected");
				isConnected = false;
			}
		}

		#endregion
	}
}
