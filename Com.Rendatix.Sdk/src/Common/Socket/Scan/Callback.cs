using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='Callback']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/Callback", DoNotGenerateAcw=true)]
	public abstract partial class Callback : global::Java.Lang.Object {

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
		/// A running scan process reports to its callback that it is alive and how far it has come;
		/// the subclasses (ScanCommandCallback) add what they receive.
		/// </summary>
		protected Callback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/Callback", typeof (Callback));

		static Delegate cb_onNotifyProcessAlive;
#pragma warning disable 0169
		static Delegate GetOnNotifyProcessAliveHandler ()
		{
			if (cb_onNotifyProcessAlive == null)
				cb_onNotifyProcessAlive = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnNotifyProcessAlive);
			return cb_onNotifyProcessAlive;
		}

		static void n_OnNotifyProcessAlive (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnNotifyProcessAlive ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='Callback']/method[@name='onNotifyProcessAlive' and count(parameter)=0]"
		[Register ("onNotifyProcessAlive", "()V", "GetOnNotifyProcessAliveHandler")]
		public abstract void OnNotifyProcessAlive ();

		static Delegate cb_onUpdateProcessProgress_I;
#pragma warning disable 0169
		static Delegate GetOnUpdateProcessProgress_IHandler ()
		{
			if (cb_onUpdateProcessProgress_I == null)
				cb_onUpdateProcessProgress_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnUpdateProcessProgress_I);
			return cb_onUpdateProcessProgress_I;
		}

		static void n_OnUpdateProcessProgress_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnUpdateProcessProgress (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='Callback']/method[@name='onUpdateProcessProgress' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onUpdateProcessProgress", "(I)V", "GetOnUpdateProcessProgress_IHandler")]
		public abstract void OnUpdateProcessProgress (int p0);
	}
}
