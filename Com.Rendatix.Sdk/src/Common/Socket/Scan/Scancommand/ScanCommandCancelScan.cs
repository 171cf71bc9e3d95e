/*
 * Wraps a Java scan-cancel command. Callers construct it and call Commit with a socket and a
 * ScanCommandCallback, and Java returns a ScanState for the outcome. Commit is virtual: a managed
 * subclass can override it, and Java reaches that override through the Commit handler and
 * n_Commit, while calls from .NET go through InvokeVirtualObjectMethod.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCancelScan']"
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCancelScan", DoNotGenerateAcw=true)]
	public partial class ScanCommandCancelScan : global::Java.Lang.Object {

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

		protected ScanCommandCancelScan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCancelScan", typeof (ScanCommandCancelScan));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCancelScan']/constructor[@name='ScanCommandCancelScan' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanCommandCancelScan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when Java already built the object and is only attaching this managed
			// peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
#pragma warning disable 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCancelScan']/method[@name='commit' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.socket.ISocket'] and parameter[2][@type='com.rendatix.sdk.common.socket.scan.scancommand.ScanCommandCallback']]"
		[Register ("commit", "(Lcom/rendatix/sdk/common/socket/ISocket;Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", "GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState? Commit (global::Com.Rendatix.Sdk.Common.Socket.ISocket? p0, global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback? p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// ISocket is an interface, so its handle is reached by casting to
				// Java.Lang.Object. An ISocket implementation that does not derive from
				// Java.Lang.Object makes this cast throw InvalidCastException. A null argument is
				// sent as a zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				// InvokeVirtualObjectMethod compares this object's type with ThresholdType. For a
				// plain ScanCommandCancelScan it dispatches virtually; for a managed subclass
				// calling base.Commit it calls the Java implementation directly instead of
				// re-entering the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("commit.(Lcom/rendatix/sdk/common/socket/ISocket;Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", this, __args);
				// Yields null when Java returns null. Otherwise GetObject takes over the local
				// reference and releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments are kept reachable until Java returns, so neither handle can be
				// released mid-call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}
#pragma warning restore 0169

		static Delegate GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler ()
		{
			if (cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ == null)
				cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_);
			return cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
		}

		static IntPtr n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCancelScan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the returned ScanState, or zero
			// when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.Commit (p0, p1));
		}

	}
}
