using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/class[@name='SocketClient']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/SocketClient", DoNotGenerateAcw=true)]
	public abstract partial class SocketClient : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/class[@name='SocketClient.ProtocolType']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/SocketClient$ProtocolType", DoNotGenerateAcw=true)]
		public sealed partial class ProtocolType : global::Java.Lang.Enum {

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal ProtocolType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/SocketClient$ProtocolType", typeof (ProtocolType));
		}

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
		/// A client speaks one protocol (scan commands, SNMP ...) over the ISocket it is bound to; the
		/// subclasses build their Java object.
		/// </summary>
		protected SocketClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/SocketClient", typeof (SocketClient));

		static Delegate cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetType);
			return cb_getType;
		}

		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Type);
		}
#pragma warning restore 0169

		public abstract global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/class[@name='SocketClient']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;", "GetGetTypeHandler")] get;
		}

		static Delegate cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_;
#pragma warning disable 0169
		static Delegate GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler ()
		{
			if (cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_ == null)
				cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Bind_Lcom_rendatix_sdk_common_socket_ISocket_);
			return cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_;
		}

		static bool n_Bind_Lcom_rendatix_sdk_common_socket_ISocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_socket)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var socket = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (native_socket, JniHandleOwnership.DoNotTransfer);
			return __this.Bind (socket);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/class[@name='SocketClient']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.ISocket']]"
		[Register ("bind", "(Lcom/rendatix/sdk/common/socket/ISocket;)Z", "GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler")]
		public abstract bool Bind (global::Com.Rendatix.Sdk.Common.Socket.ISocket? socket);

		static Delegate cb_cancel;
#pragma warning disable 0169
		static Delegate GetCancelHandler ()
		{
			if (cb_cancel == null)
				cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
			return cb_cancel;
		}

		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Cancel ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/class[@name='SocketClient']/method[@name='cancel' and count(parameter)=0]"
		[Register ("cancel", "()V", "GetCancelHandler")]
		public abstract void Cancel ();

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/class[@name='SocketClient']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public abstract void Close ();
	}

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/SocketClient", DoNotGenerateAcw=true)]
	internal partial class SocketClientInvoker : SocketClient {

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/SocketClient", typeof (SocketClientInvoker));

		/// <summary>
		/// Wraps a Java SocketClient with no managed subclass behind it; each abstract member calls Java.
		/// </summary>
		public SocketClientInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override unsafe global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType Type {
			[Register ("getType", "()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;", "GetGetTypeHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getType.()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("bind", "(Lcom/rendatix/sdk/common/socket/ISocket;)Z", "GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler")]
		public override unsafe bool Bind (global::Com.Rendatix.Sdk.Common.Socket.ISocket? socket)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((socket == null) ? IntPtr.Zero : ((global::Java.Lang.Object) socket).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("bind.(Lcom/rendatix/sdk/common/socket/ISocket;)Z", this, __args);
			} finally {
				GC.KeepAlive (socket);
			}
		}

		[Register ("cancel", "()V", "GetCancelHandler")]
		public override unsafe void Cancel ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("cancel.()V", this, null);
		}

		[Register ("close", "()V", "GetCloseHandler")]
		public override unsafe void Close ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("close.()V", this, null);
		}
	}
}
