/*
 * Exposes a Java scan-command class to managed code as a peer object holding a JNI handle to its
 * Java counterpart. The public constructor builds the Java object from a paper source and binds
 * its handle to this peer. Commit passes a socket and a callback to the Java commit method and
 * wraps the scan state it returns. Calls from Java into a managed override of Commit go the other
 * way, through a lazily created delegate that turns raw handles back into managed peers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCheckDocument", DoNotGenerateAcw=true)]
	public class ScanCommandCheckDocument : global::Java.Lang.Object {
		/// <summary>
		/// Looks up the Java class once and caches its method and constructor IDs; the signature
		/// strings used below are keys into it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCheckDocument", typeof (ScanCommandCheckDocument));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Commit; the runtime asks for it when a managed
		/// subclass overrides Commit, and it builds the delegate once and caches it in the field
		/// above.
		/// </summary>
		static Delegate GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler ()
		{
			if (cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ == null)
				cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_);
			return cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
		}

		/// <summary>
		/// Entry point for Java calls to commit on an object whose managed type overrides Commit:
		/// raw handles become managed peers without taking ownership, the managed Commit runs, and
		/// its result goes back as a new local reference.
		/// </summary>
		static IntPtr n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCheckDocument> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Socket.ISocket> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle( __this.Commit (p0, p1));
		}
#pragma warning restore 0169

		protected ScanCommandCheckDocument (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCheckDocument']/constructor[@name='ScanCommandCheckDocument' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.device.scanner.ScanPaperSource']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V", "")]
		public unsafe ScanCommandCheckDocument (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource? paperSource) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this peer, as when Java
			// created it first, so no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __p0 = new JniArgumentValue ((paperSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paperSource).Handle);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = __p0;
				// Passing this.GetType() lets a managed subclass get its own Java class instead of
				// this one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V", this.GetType (), __args);
				// The handle is set before FinishCreateInstance runs the Java constructor, so
				// calls back into managed code during construction reach this peer;
				// TransferLocalRef hands the local reference over to the peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V", this, __args);
			} finally {
				// Only the raw handle went to Java, so this keeps paperSource alive until the call
				// returns.
				global::System.GC.KeepAlive (paperSource);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCheckDocument']/method[@name='commit' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.socket.ISocket'] and parameter[2][@type='com.rendatix.sdk.common.socket.scan.scancommand.ScanCommandCallback']]"
		[Register ("commit", "(Lcom/rendatix/sdk/common/socket/ISocket;Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", "GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler")]
		public unsafe virtual global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState? Commit (global::Com.Rendatix.Sdk.Common.Socket.ISocket? p0, global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback? p1)
		{
			try {
				var __p0 = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __p1 = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = __p0;
				__args [1] = __p1;
				// The call is virtual, so an override of commit on the Java side runs; the id
				// string, method name plus JNI signature, selects the cached method ID.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("commit.(Lcom/rendatix/sdk/common/socket/ISocket;Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", this, __args);
				// The wrapper takes ownership of the returned local reference, and a Java null
				// yields a managed null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
	}
}
