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
		
		private bool isConnected;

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

		// Power broadcasts can repeat, so isConnected lets each dock notification fire only on a
		// real state change. The state lives in this receiver instance, so a new instance starts
		// out disconnected.
		public override void OnReceive(Context context, Intent intent)
		{
			if (intent.Extras.GetBoolean("connected"))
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
