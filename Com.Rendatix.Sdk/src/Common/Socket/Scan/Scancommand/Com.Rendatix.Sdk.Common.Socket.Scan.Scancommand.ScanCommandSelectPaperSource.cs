/*
 * Wraps a Java command that selects a scanner's paper source. The paper source is fixed at
 * construction and passed to the Java constructor. Commit then runs the command over an ISocket,
 * reporting through a ScanCommandCallback and returning a ScanState, which is the only outcome
 * this class exposes. The cb_ and n_ members let Java dispatch commit to an override in a managed
 * subclass.
 */
using System;
using System.ComponentModel;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {
	/// <summary>
	/// <para>Command to select an paper source. Used like: ScanCommandSelectPaperSource command = new ScanCommandSelectPaperSource(ScanPaperSource.ADF); command.commit(socket, callback); </para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandSelectPaperSource
	/// </java-name>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandSelectPaperSource", DoNotGenerateAcw=true)]
	public class ScanCommandSelectPaperSource : global::Java.Lang.Object {

		/// <summary>
		/// _members ties this wrapper to its Java class and caches the method IDs resolved through
		/// each __id.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandSelectPaperSource", typeof (ScanCommandSelectPaperSource));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return typeof (ScanCommandSelectPaperSource); }
		}

		/// <summary>
		/// Used when a Java instance already exists and only needs a managed wrapper; no Java
		/// constructor runs.
		/// </summary>
		protected ScanCommandSelectPaperSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java constructor that takes a ScanPaperSource, filled on first use.
		/// </summary>
		static IntPtr id_ctor_Lcom_rendatix_sdk_common_device_scanner_ScanPaperSource_;
		/// <java-name>
		/// <init>
		/// </java-name>
		[Register (".ctor", "(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V", "")]
		public unsafe ScanCommandSelectPaperSource (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource paperSource) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when a Java object is already bound, so none is created twice.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The single constructor argument is the Java handle of paperSource, held in a
				// stack slot that both creation paths below reuse.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (paperSource);

				// A managed subclass is created through its own registered Java type, with the
				// constructor matched by the signature string, so its overrides are reachable from
				// Java.
				if (GetType () != typeof (ScanCommandSelectPaperSource)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V", __args);
					return;
				}

				if (id_ctor_Lcom_rendatix_sdk_common_device_scanner_ScanPaperSource_ == IntPtr.Zero)
					id_ctor_Lcom_rendatix_sdk_common_device_scanner_ScanPaperSource_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;)V");
				// Allocation and binding come before FinishCreateInstance runs the Java
				// constructor with paperSource, so the peer already exists if that constructor
				// calls back.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_rendatix_sdk_common_device_scanner_ScanPaperSource_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_rendatix_sdk_common_device_scanner_ScanPaperSource_, __args);
			} finally {
				// Keeps paperSource reachable until the Java constructor has used its handle.
				global::System.GC.KeepAlive (paperSource);
			}
		}

		static Delegate cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the n_Commit delegate once; the Register attribute on Commit names this method
		/// for subclass registration.
		/// </summary>
		static Delegate GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler ()
		{
			if (cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ == null)
				cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_);
			return cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
		}

		/// <summary>
		/// Called by Java on a managed subclass. It wraps the socket and callback references
		/// without owning them, calls the virtual Commit, and returns the state as a new local
		/// reference.
		/// </summary>
		static IntPtr n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandSelectPaperSource __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandSelectPaperSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.ISocket p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState __ret = __this.Commit (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// <para>Run a command.</para>
		/// </summary>
		/// <java-name>
		/// commit
		/// </java-name>
		[Register ("commit", "(Lcom/rendatix/sdk/common/socket/ISocket;Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", "GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState Commit (global::Com.Rendatix.Sdk.Common.Socket.ISocket p0, global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback p1)
		{
			const string __id = "commit.(Lcom/rendatix/sdk/common/socket/ISocket;Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)Lcom/rendatix/sdk/common/socket/scan/ScanState;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null socket or callback reaches Java as a zero handle. A non-null ISocket must
				// derive from Java.Lang.Object, or the cast throws InvalidCastException.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned ScanState is wrapped with TransferLocalRef, so the wrapper releases
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments stay reachable until the Java call has finished with their
				// handles.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

	}
}
