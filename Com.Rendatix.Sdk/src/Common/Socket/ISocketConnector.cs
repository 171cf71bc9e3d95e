/*
 * Makes the Java socket connector interface usable from C#: ISocketConnector adds a factory that
 * returns an ISocket for a SocketClient, on top of the IConnector members. ISocketConnectorInvoker
 * wraps a Java object implementing it, resolving each Java method ID once against the object's
 * runtime class and calling through JNIEnv. Static n_ handlers, reached through the getters named
 * in the Register attributes, carry calls the other way, from Java into a managed implementation.
 * SocketConnector only holds the interface's Id constant, and SocketConnectorConsts is an obsolete
 * alias for it.
 */
using Android.Runtime;
using System;
using Com.Rendatix.Sdk.Common.Device;
using Com.Rendatix.Sdk.Common;
using Java.Lang;
using Java.Interop;
using System.ComponentModel;
using Java.IO;

namespace Com.Rendatix.Sdk.Common.Socket
{
    /// <summary>
    /// Registered under the same Java name as the interface so the constant can be reached from C#;
    /// the internal constructor keeps other assemblies from deriving from it.
    /// </summary>
    [Register("com/rendatix/sdk/common/socket/ISocketConnector", DoNotGenerateAcw=true)]
    public abstract class SocketConnector : global::Java.Lang.Object {
		/// <summary>
		/// Register("ID") maps this constant to the Java field named ID.
		/// </summary>
		[Register ("ID")]
		public const string Id = (string)"ISocketConnector";

		internal SocketConnector ()
		{
		}
	}

	/// <summary>
	/// Obsolete with error set to true turns any use into a compile error, and the private
	/// constructor means it can never be created.
	/// </summary>
	[Register ("com/rendatix/sdk/common/socket/ISocketConnector", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'SocketConnector' type. This type will be removed in a future release.", true)]
	public abstract class SocketConnectorConsts : global::Com.Rendatix.Sdk.Common.Socket.SocketConnector {
		private SocketConnectorConsts ()
		{
		}
	}

	[Register ("com/rendatix/sdk/common/socket/ISocketConnector", DoNotGenerateAcw=true)]
	public interface ISocketConnector : global::Com.Rendatix.Sdk.Common.IConnector
	{
		[Register ("createConnectionSocket", "(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;", "GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler")]
		global::Com.Rendatix.Sdk.Common.Socket.ISocket? CreateConnectionSocket (global::Com.Rendatix.Sdk.Common.Socket.SocketClient? p0);
	}

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/ISocketConnector", DoNotGenerateAcw=true)]
	internal class ISocketConnectorInvoker : global::Java.Lang.Object, ISocketConnector {
		/// <summary>
		/// Peer metadata for the Java interface type; java_class_ref reads its class handle, which
		/// only Validate(IntPtr) uses.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/ISocketConnector", typeof (ISocketConnectorInvoker));

		/// <summary>
		/// Global reference to the wrapped object's runtime class, held from the constructor until
		/// Dispose; every method ID below is resolved against it.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base(...) argument, so the type check happens before the peer exists;
		/// a mismatch throws InvalidCastException naming both Java types.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.rendatix.sdk.common.socket.ISocketConnector"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before the base releases the object handle, and
		/// zeroes it so a repeated Dispose does nothing more.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class from GetObjectClass is a frame-local reference, so it is made global for the
		/// life of the invoker and the local copy is dropped immediately.
		/// </summary>
		public ISocketConnectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		/// <summary>
		/// Delegate cache for Java-to-managed dispatch, created once on first request and kept
		/// alive by the static field.
		/// </summary>
		static Delegate? cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;
#pragma warning disable 0169
		static Delegate GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler ()
		{
			if (cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ == null)
				cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_);
			return cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;
		}

		/// <summary>
		/// Both incoming Java references are borrowed, hence DoNotTransfer; the ISocket the managed
		/// code returns is converted to a fresh local reference for Java.
		/// </summary>
		static IntPtr n_CreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.SocketClient? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CreateConnectionSocket (p0));
		}
#pragma warning restore 0169

		IntPtr id_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;
		/// <summary>
		/// p0 is passed as a JValue built from the managed wrapper; the returned Java socket is
		/// wrapped with TransferLocalRef, so the wrapper takes over that local reference.
		/// </summary>
		public unsafe global::Com.Rendatix.Sdk.Common.Socket.ISocket? CreateConnectionSocket (global::Com.Rendatix.Sdk.Common.Socket.SocketClient? p0)
		{
			if (id_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ == IntPtr.Zero)
				id_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ = JNIEnv.GetMethodID (class_ref, "createConnectionSocket", "(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket>(JNIEnv.CallObjectMethod (Handle, id_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_, __args), JniHandleOwnership.TransferLocalRef);
		}
		static Delegate? cb_getConnectorIdentifier;
#pragma warning disable 0169
		static Delegate GetGetConnectorIdentifierHandler ()
		{
			if (cb_getConnectorIdentifier == null)
				cb_getConnectorIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConnectorIdentifier);
			return cb_getConnectorIdentifier;
		}

		static IntPtr n_GetConnectorIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			// Cast to IConnector because ConnectorIdentifier is declared on the base interface,
			// not on ISocketConnector.
			return JNIEnv.ToLocalJniHandle (((global::Com.Rendatix.Sdk.Common.IConnector) global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!).ConnectorIdentifier);
		}
#pragma warning restore 0169

		IntPtr id_getConnectorIdentifier;
		/// <summary>
		/// The identifier comes back as a plain Java object with no type narrowing, so callers must
		/// decide how to read it.
		/// </summary>
		public unsafe global::Java.Lang.Object? ConnectorIdentifier {
			get {
				if (id_getConnectorIdentifier == IntPtr.Zero)
					id_getConnectorIdentifier = JNIEnv.GetMethodID (class_ref, "getConnectorIdentifier", "()Ljava/lang/Object;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getConnectorIdentifier), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getDevice;
#pragma warning disable 0169
		static Delegate GetGetDeviceHandler ()
		{
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDevice);
			return cb_getDevice;
		}

		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (((global::Com.Rendatix.Sdk.Common.IConnector) global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!).Device);
		}
#pragma warning restore 0169

		IntPtr id_getDevice;
		/// <summary>
		/// Calls Java getDevice and wraps the returned object as a Device, taking over its local
		/// reference.
		/// </summary>
		public unsafe global::Com.Rendatix.Sdk.Common.Device.Device? Device {
			get {
				if (id_getDevice == IntPtr.Zero)
					id_getDevice = JNIEnv.GetMethodID (class_ref, "getDevice", "()Lcom/rendatix/sdk/common/device/Device;");
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Device> (JNIEnv.CallObjectMethod (Handle, id_getDevice), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_submit_Lcom_rendatix_sdk_common_Job_;
#pragma warning disable 0169
		static Delegate GetSubmit_Lcom_rendatix_sdk_common_Job_Handler ()
		{
			if (cb_submit_Lcom_rendatix_sdk_common_Job_ == null)
				cb_submit_Lcom_rendatix_sdk_common_Job_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Submit_Lcom_rendatix_sdk_common_Job_);
			return cb_submit_Lcom_rendatix_sdk_common_Job_;
		}

		static IntPtr n_Submit_Lcom_rendatix_sdk_common_Job_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Job? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Job> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The Job argument is borrowed from Java, and the JobState returned by the managed
			// Submit goes back as a new local reference.
			return JNIEnv.ToLocalJniHandle (((global::Com.Rendatix.Sdk.Common.IConnector) __this).Submit (p0));
		}
#pragma warning restore 0169

		IntPtr id_submit_Lcom_rendatix_sdk_common_Job_;
		/// <summary>
		/// Sends the Job to Java submit and wraps the JobState it returns.
		/// </summary>
		public unsafe global::Com.Rendatix.Sdk.Common.Job.JobState? Submit (global::Com.Rendatix.Sdk.Common.Job? p0)
		{
			if (id_submit_Lcom_rendatix_sdk_common_Job_ == IntPtr.Zero)
				id_submit_Lcom_rendatix_sdk_common_Job_ = JNIEnv.GetMethodID (class_ref, "submit", "(Lcom/rendatix/sdk/common/Job;)Lcom/rendatix/sdk/common/Job$JobState;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Job.JobState>(JNIEnv.CallObjectMethod (Handle, id_submit_Lcom_rendatix_sdk_common_Job_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_validate;
#pragma warning disable 0169
		static Delegate GetValidateHandler ()
		{
			if (cb_validate == null)
				cb_validate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Validate);
			return cb_validate;
		}

		/// <summary>
		/// Forwards Java's validate() call to the managed implementation through its IConnector
		/// view.
		/// </summary>
		static bool n_Validate (IntPtr jnienv, IntPtr native__this)
		{
			return ((global::Com.Rendatix.Sdk.Common.IConnector) global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!).Validate ();
		}
#pragma warning restore 0169

		IntPtr id_validate;
		/// <summary>
		/// This instance Validate asks the Java object for its validate() result, unlike the static
		/// Validate(IntPtr), which only checks the handle's type during construction.
		/// </summary>
		public unsafe bool Validate ()
		{
			if (id_validate == IntPtr.Zero)
				id_validate = JNIEnv.GetMethodID (class_ref, "validate", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_validate);
		}

		static Delegate? cb_queryInterface_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetQueryInterface_Ljava_lang_String_Handler ()
		{
			if (cb_queryInterface_Ljava_lang_String_ == null)
				cb_queryInterface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_QueryInterface_Ljava_lang_String_);
			return cb_queryInterface_Ljava_lang_String_;
		}

		static IntPtr n_QueryInterface_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (((global::Com.Rendatix.Sdk.Common.IUnknown) __this).QueryInterface (p0));
		}
#pragma warning restore 0169

		IntPtr id_queryInterface_Ljava_lang_String_;
		/// <summary>
		/// The argument becomes a Java string whose local reference is deleted after the result has
		/// been wrapped with TransferLocalRef.
		/// </summary>
		public unsafe global::Com.Rendatix.Sdk.Common.IUnknown? QueryInterface (string? p0)
		{
			if (id_queryInterface_Ljava_lang_String_ == IntPtr.Zero)
				id_queryInterface_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "queryInterface", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::Com.Rendatix.Sdk.Common.IUnknown? __ret = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IUnknown> (JNIEnv.CallObjectMethod (Handle, id_queryInterface_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
	}
}
