/*
 * Exposes a Java socket client for scan commands to managed code; it derives from SocketClient and
 * overrides its protocol type, bind, cancel and close members. The constructor creates the Java
 * object around a callback and binds its handle to this peer. Each overridden member forwards to
 * the Java method of the same name through cached method IDs. Each also has a matching static
 * entry point, created lazily as a delegate, through which Java reaches a managed subclass
 * override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandClient", DoNotGenerateAcw=true)]
	public class ScanCommandClient : global::Com.Rendatix.Sdk.Common.Socket.SocketClient {
		/// <summary>
		/// Cached lookup of this Java class and its method IDs; the signature strings below are its
		/// keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandClient", typeof (ScanCommandClient));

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

		protected ScanCommandClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandClient']/constructor[@name='ScanCommandClient' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.scan.scancommand.ScanCommandCallback']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)V", "")]
		public unsafe ScanCommandClient (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback? callback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means the Java object exists and this peer is being
			// attached to it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A null callback reaches the Java constructor as a null reference.
				var __p0 = new JniArgumentValue ((callback == null) ? IntPtr.Zero : callback.Handle);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = __p0;
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)V", this.GetType (), __args);
				// Takes over the new local reference before the Java constructor runs in the next
				// step, so callbacks made during construction map to this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback;)V", this, __args);
			} finally {
				// Keeps callback reachable until the constructor call that used its raw handle has
				// returned.
				global::System.GC.KeepAlive (callback);
			}
		}

		static Delegate? cb_getType;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the Type getter; it builds the marshaling delegate on
		/// first request and reuses it afterwards.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType is null)
				cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetType);
			return cb_getType;
		}

		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the managed Type, which may be a subclass override, and returns it to Java as
			// a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Type);
		}
#pragma warning restore 0169

		public override unsafe global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandClient']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;", "GetGetTypeHandler")] get {
				const string __id = "getType.()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;";
				// Null is passed as the argument array because getType takes no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes ownership of the returned reference, and a Java null gives a
				// managed null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_;
		static Delegate GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler ()
		{
			if (cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_ is null)
				cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Bind_Lcom_rendatix_sdk_common_socket_ISocket_);
			return cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_;
		}

		/// <summary>
		/// Java's entry into a managed override of Bind: both handles are looked up without taking
		/// ownership, and the managed result goes back directly as a JNI boolean.
		/// </summary>
		static bool n_Bind_Lcom_rendatix_sdk_common_socket_ISocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_socket)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.ISocket socket = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (native_socket, JniHandleOwnership.DoNotTransfer)!;
			return __this.Bind (socket);
		}
#pragma warning restore 0169

		[Register ("bind", "(Lcom/rendatix/sdk/common/socket/ISocket;)Z", "GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler")]
		public override unsafe bool Bind (global::Com.Rendatix.Sdk.Common.Socket.ISocket? socket)
		{
			const string __id = "bind.(Lcom/rendatix/sdk/common/socket/ISocket;)Z";
			try {
				// The socket is cast to Java.Lang.Object to reach its handle, and a null socket
				// goes to Java as a null reference.
				var __p0 = new JniArgumentValue ((socket == null) ? IntPtr.Zero : ((global::Java.Lang.Object) socket).Handle);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = __p0;
				// Returns whatever the Java bind method reports, with no check added on this side.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps socket alive until the Java call using its raw handle has returned.
				global::System.GC.KeepAlive (socket);
			}
		}

		static Delegate? cb_cancel;
#pragma warning disable 0169
		static Delegate GetCancelHandler ()
		{
			if (cb_cancel is null)
				cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
			return cb_cancel;
		}

		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the managed Cancel, so a subclass override runs when Java calls
			// cancel.
			__this.Cancel ();
		}
#pragma warning restore 0169

		[Register ("cancel", "()V", "GetCancelHandler")]
		public override unsafe void Cancel ()
		{
			const string __id = "cancel.()V";
			// A void call with no arguments; any Java override of cancel runs because the call is
			// virtual.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close is null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Follows the same pattern as cancel: a Java call to close reaches the managed Close.
			__this.Close ();
		}
#pragma warning restore 0169

		[Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			const string __id = "close.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
