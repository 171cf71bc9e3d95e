/*
 * Exposes a Java connector class to .NET through JNI. Each public member forwards to the Java
 * method registered under the same name, using the shared _members table. Managed wrappers are
 * turned into JNI handles on the way in, and returned references are wrapped on the way out. The
 * constructor creates the Java instance whose handle every later call targets. Each overridable
 * member is paired with a static n_ callback and a cached delegate, so when Java calls that method
 * on a managed subclass, control comes back into the managed override.
 */
#pragma warning disable CS0612, CS0618, CS0108, CS1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/network/NetworkDelayConnector", DoNotGenerateAcw=true)]
	public class NetworkDelayConnector : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector {
		/// <summary>
		/// Every constructor, property and method below looks up its Java method ID through this
		/// one table, keyed by the Java class name. That name must match the one in the Register
		/// attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/NetworkDelayConnector", typeof (NetworkDelayConnector));

		/// <summary>
		/// The Register attribute ties Id to the Java field named ID. Id is a C# const, so reading
		/// it needs no JNI call.
		/// </summary>
		public static class InterfaceConsts {
			[global::Android.Runtime.Register ("ID")]
			public const string Id = "ISocketConnector";
		}


		/// <summary>
		/// Returns the handle of the Java class itself, not of an instance, taken from the peer
		/// table; new hides the base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's table makes base Java.Lang.Object operations resolve against this
		/// Java class rather than a base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle this wrapper binds; it comes from the same table entry as
		/// class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type recorded in the peer table, for use by the Java.Lang.Object
		/// base class alongside ThresholdClass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java instance that already exists; transfer
		/// says whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected NetworkDelayConnector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/constructor[@name='NetworkDelayConnector' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.device.Device'] and parameter[2][@type='com.rendatix.sdk.common.device.CountrySpec']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/device/Device;Lcom/rendatix/sdk/common/device/CountrySpec;)V", "")]
		public unsafe NetworkDelayConnector (global::Com.Rendatix.Sdk.Common.Device.Device device, global::Com.Rendatix.Sdk.Common.Device.CountrySpec spec) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero when construction started from the Java side and the
			// runtime is running this constructor for that object. The body is then skipped rather
			// than creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument array lives on the stack only for this call; a null device or spec
				// is passed as a zero handle, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) device) == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object) spec) == null ? IntPtr.Zero : ((global::Java.Lang.Object) spec).Handle);
				// GetType() rather than the declared type is passed so a managed subclass is
				// created as its own Java class. SetHandle takes ownership of the returned local
				// reference, and FinishCreateInstance then completes construction with the same
				// signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/device/Device;Lcom/rendatix/sdk/common/device/CountrySpec;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/device/Device;Lcom/rendatix/sdk/common/device/CountrySpec;)V", this, __args);
			} finally {
				// Keeps device and spec reachable until the JNI call has returned, so a collection
				// cannot release their Java references mid-call.
				GC.KeepAlive (device);
				GC.KeepAlive (spec);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed callback; the handler below creates it on first request
		/// and reuses it afterwards.
		/// </summary>
		static Delegate? cb_getConnectorIdentifier;

		/// <summary>
		/// Runs when Java calls getConnectorIdentifier on an instance backed by a managed object.
		/// It finds that object from the borrowed this reference (DoNotTransfer, because the caller
		/// owns it), reads the property, and returns a new local reference for Java to own.
		/// </summary>
		static IntPtr n_GetConnectorIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ConnectorIdentifier);
		}

		/// <summary>
		/// This method's name is the third argument of the Register attribute on the getter. That
		/// is how the runtime finds the callback when a managed subclass overrides the property.
		/// </summary>
		static Delegate GetGetConnectorIdentifierHandler ()
		{
			if (cb_getConnectorIdentifier == null)
				cb_getConnectorIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConnectorIdentifier);
			return cb_getConnectorIdentifier;
		}

		/// <summary>
		/// Each read is a fresh JNI call to getConnectorIdentifier. GetObject takes over the
		/// returned local reference (TransferLocalRef), and a Java null yields null.
		/// </summary>
		public virtual unsafe global::Java.Lang.Object? ConnectorIdentifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='getConnectorIdentifier' and count(parameter)=0]"
			[Register ("getConnectorIdentifier", "()Ljava/lang/Object;", "GetGetConnectorIdentifierHandler")]
			get {
				const string __id = "getConnectorIdentifier.()Ljava/lang/Object;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getDevice;

		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			// Same callback pattern as n_GetConnectorIdentifier, applied to getDevice.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Device);
		}

		static Delegate GetGetDeviceHandler ()
		{
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDevice);
			return cb_getDevice;
		}

		/// <summary>
		/// Nothing is cached on the managed side: every read calls getDevice again and wraps the
		/// result as a Device, or returns null for a Java null.
		/// </summary>
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Device.Device? Device {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='getDevice' and count(parameter)=0]"
			[Register ("getDevice", "()Lcom/rendatix/sdk/common/device/Device;", "GetGetDeviceHandler")]
			get {
				const string __id = "getDevice.()Lcom/rendatix/sdk/common/device/Device;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Device> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;

		/// <summary>
		/// Callback for createConnectionSocket: the protocol reference is borrowed from the Java
		/// caller and wrapped with DoNotTransfer, and the resulting socket goes back as a new local
		/// reference.
		/// </summary>
		static IntPtr n_CreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ (IntPtr jnienv, IntPtr native__this, IntPtr native_protocol)
		{
			var __this = global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var protocol = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (native_protocol, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateConnectionSocket (protocol));
		}

		static Delegate GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler ()
		{
			if (cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ == null)
				cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_);
			return cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='createConnectionSocket' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.SocketClient']]"
		[Register ("createConnectionSocket", "(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;", "GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.ISocket? CreateConnectionSocket (global::Com.Rendatix.Sdk.Common.Socket.SocketClient? protocol)
		{
			// __id joins the Java method name and its JNI signature. The table uses it to find and
			// cache the method ID, so it must match the signature in the Register attribute.
			const string __id = "createConnectionSocket.(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null protocol becomes a zero handle, so Java receives null; the KeepAlive in
				// finally holds the object until the call returns.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) protocol)?.Handle ?? IntPtr.Zero);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// A Java null result yields null; otherwise the returned ISocket wrapper takes
				// over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (protocol);
			}
		}

		static Delegate? cb_postHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;

		/// <summary>
		/// Callback for postHandover: the Java string is copied into a managed string without
		/// taking the reference. The ! only silences the compile-time nullability check and does
		/// not change the value.
		/// </summary>
		static void n_PostHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ (IntPtr jnienv, IntPtr native__this, IntPtr native_handoverIp, IntPtr native_function)
		{
			var __this = global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var handoverIp = JNIEnv.GetString (native_handoverIp, JniHandleOwnership.DoNotTransfer)!;
			var function = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (native_function, JniHandleOwnership.DoNotTransfer);
			__this.PostHandover (handoverIp, function);
		}

		static Delegate GetPostHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler ()
		{
			if (cb_postHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ == null)
				cb_postHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PostHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_);
			return cb_postHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='postHandover' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.common.ConnectorDescriptor.Function']]"
		[Register ("postHandover", "(Ljava/lang/String;Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)V", "GetPostHandover_Ljava_lang_String_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler")]
		public virtual unsafe void PostHandover (string? handoverIp, global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? function)
		{
			const string __id = "postHandover.(Ljava/lang/String;Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)V";
			// NewString creates a local reference owned by this method, so finally deletes it
			// whether or not the Java call throws; function is an existing wrapper and only needs
			// KeepAlive.
			var native_handoverIp = JNIEnv.NewString (handoverIp);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_handoverIp);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) function)?.Handle ?? IntPtr.Zero);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_handoverIp);
				GC.KeepAlive (function);
			}
		}

		static Delegate? cb_queryInterface_Ljava_lang_String_;

		/// <summary>
		/// Callback for queryInterface, with the same borrowed-reference handling as the other
		/// callbacks; the IUnknown result goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_QueryInterface_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.QueryInterface (id));
		}

		static Delegate GetQueryInterface_Ljava_lang_String_Handler ()
		{
			if (cb_queryInterface_Ljava_lang_String_ == null)
				cb_queryInterface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_QueryInterface_Ljava_lang_String_);
			return cb_queryInterface_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='queryInterface' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("queryInterface", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;", "GetQueryInterface_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.IUnknown? QueryInterface (string? id)
		{
			const string __id = "queryInterface.(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;";
			// As in PostHandover, the id string is a local reference owned here and released in
			// finally after the call.
			var native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java return type is IUnknown, so the result is wrapped as that type; a Java
				// null yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IUnknown> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		static Delegate? cb_submit_Lcom_rendatix_sdk_common_Job_;

		/// <summary>
		/// Callback for submit: the job is borrowed from the Java caller, and the returned JobState
		/// goes back as a new local reference.
		/// </summary>
		static IntPtr n_Submit_Lcom_rendatix_sdk_common_Job_ (IntPtr jnienv, IntPtr native__this, IntPtr native_job)
		{
			var __this = global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var job = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Job> (native_job, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Submit (job));
		}

		static Delegate GetSubmit_Lcom_rendatix_sdk_common_Job_Handler ()
		{
			if (cb_submit_Lcom_rendatix_sdk_common_Job_ == null)
				cb_submit_Lcom_rendatix_sdk_common_Job_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Submit_Lcom_rendatix_sdk_common_Job_);
			return cb_submit_Lcom_rendatix_sdk_common_Job_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='submit' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.Job']]"
		[Register ("submit", "(Lcom/rendatix/sdk/common/Job;)Lcom/rendatix/sdk/common/Job$JobState;", "GetSubmit_Lcom_rendatix_sdk_common_Job_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Job.JobState? Submit (global::Com.Rendatix.Sdk.Common.Job? job)
		{
			const string __id = "submit.(Lcom/rendatix/sdk/common/Job;)Lcom/rendatix/sdk/common/Job$JobState;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// This line tests for null before the cast instead of using ?., but the result is
				// the same: null becomes a zero handle.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) job) == null ? IntPtr.Zero : ((global::Java.Lang.Object) job).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Job.JobState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (job);
			}
		}

		static Delegate? cb_validate;

		/// <summary>
		/// The bool from the managed Validate is returned straight to Java as the callback result,
		/// with no reference to create.
		/// </summary>
		static bool n_Validate (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<NetworkDelayConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Validate ();
		}

		static Delegate GetValidateHandler ()
		{
			if (cb_validate == null)
				cb_validate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Validate);
			return cb_validate;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkDelayConnector']/method[@name='validate' and count(parameter)=0]"
		[Register ("validate", "()Z", "GetValidateHandler")]
		public virtual unsafe bool Validate ()
		{
			// InvokeVirtualBooleanMethod returns an already converted bool, so unlike the
			// object-returning members there is no handle to wrap or free.
			const string __id = "validate.()Z";
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

	}
}
