/*
 * Wraps a Java command object that asks a scanner, over a socket, for its device configuration. A
 * caller builds it with the no-argument constructor and runs Commit with an ISocket and a
 * ScanCommandCallback, which returns a ScanState. The Result property then reads the command's
 * ScanCommandDeviceConfiguration from the Java object. Both Commit and Result call into Java on
 * every use, and nothing here stops Result from being read before Commit. The static cb_ fields
 * and n_ methods let Java reach overrides of Commit and Result in a managed subclass.
 */
using System;
using System.ComponentModel;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {
	/// <summary>
	/// <para>Command to query a device configuration. Used like: ScanCommandQueryDeviceConfiguration command = new ScanCommandQueryDeviceConfiguration(); command.commit(socket, callback); ScanCommandDeviceConfiguration deviceConfiguration = command.getResult(); </para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandQueryDeviceConfiguration
	/// </java-name>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandQueryDeviceConfiguration", DoNotGenerateAcw=true)]
	public class ScanCommandQueryDeviceConfiguration : global::Java.Lang.Object {

		/// <summary>
		/// Binds this wrapper to the Java class by name and caches the method IDs looked up through
		/// each __id.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandQueryDeviceConfiguration", typeof (ScanCommandQueryDeviceConfiguration));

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
			get { return typeof (ScanCommandQueryDeviceConfiguration); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one handed to managed code through
		/// JNI. It creates nothing on the Java side.
		/// </summary>
		protected ScanCommandQueryDeviceConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java constructor ID for the no-argument &lt;init&gt;, looked up on first use and then
		/// reused.
		/// </summary>
		static IntPtr id_ctor;
		/// <java-name>
		/// <init>
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe ScanCommandQueryDeviceConfiguration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this instance, so no second
			// one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// For a managed subclass, the Java type registered for that subclass is
				// instantiated by constructor signature instead, so Java-side calls reach its
				// overrides. The method returns before the base-class path runs.
				if (GetType () != typeof (ScanCommandQueryDeviceConfiguration)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and SetHandle binds it before
				// FinishCreateInstance runs the Java constructor. As a result, the managed peer
				// already exists if that constructor calls back into managed code.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getResult;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Result's getter names this method. The runtime calls it when a
		/// managed subclass's Java type registers its native methods, and it builds the n_GetResult
		/// delegate only once.
		/// </summary>
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResult);
			return cb_getResult;
		}

		/// <summary>
		/// Entry point for Java calling getResult on a managed subclass. It finds the managed peer
		/// without taking ownership of the incoming reference, reads the virtual Result so an
		/// override runs, and returns a new local reference to Java.
		/// </summary>
		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandQueryDeviceConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandQueryDeviceConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);

			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandDeviceConfiguration __ret = __this.Result;
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getResult
		/// </java-name>
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandDeviceConfiguration Result {
			[Register ("getResult", "()Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandDeviceConfiguration;", "GetGetResultHandler")]
			get {
				const string __id = "getResult.()Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandDeviceConfiguration;";
				// Calls getResult with no arguments; TransferLocalRef hands the returned local
				// reference to the wrapper, which releases it.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandDeviceConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Like GetGetResultHandler, this creates the n_Commit delegate once, for registering a
		/// subclass's commit.
		/// </summary>
		static Delegate GetCommit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_Handler ()
		{
			if (cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ == null)
				cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_);
			return cb_commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_;
		}

		/// <summary>
		/// Converts the incoming references to managed wrappers without owning them, runs the
		/// virtual Commit, and hands the ScanState back to Java as a local reference.
		/// </summary>
		static IntPtr n_Commit_Lcom_rendatix_sdk_common_socket_ISocket_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandQueryDeviceConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandQueryDeviceConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
				// A null argument reaches Java as a zero handle. p0 is cast to Java.Lang.Object
				// because ISocket is an interface, so an ISocket implementation that does not
				// derive from Java.Lang.Object throws InvalidCastException here.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both wrappers reachable until the Java call returns, so garbage collection
				// cannot release their handles mid-call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

	}
}
