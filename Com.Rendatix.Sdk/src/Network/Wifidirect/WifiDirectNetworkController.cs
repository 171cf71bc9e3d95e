using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network.Wifidirect {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectNetworkController']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectNetworkController", DoNotGenerateAcw=true)]
	public partial class WifiDirectNetworkController : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps the Java controller of the Wi-Fi Direct network that WifiDirectDeviceManager is built on.
		/// </summary>
		protected WifiDirectNetworkController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectNetworkController", typeof (WifiDirectNetworkController));
	}
}
