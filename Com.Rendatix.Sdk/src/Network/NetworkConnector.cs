/*
 * Exposes a Java connector object to .NET through JNI, with calls going both ways. Each public
 * member calls the Java method named in its Register attribute through the shared _members cache.
 * The static n_ method beside each member lets Java call back into a managed override; it is
 * reached through a Get...Handler method that builds the delegate once and caches it in a static
 * field. Managed objects cross as JNI handles: arguments go out as raw handles kept alive for the
 * call, and results come back as local references whose ownership passes to the returned wrapper.
 * The constructor must create the Java instance before any other member is used, because every
 * call dispatches on this object's handle.
 */
using System;
using Android.Runtime;
using Com.Rendatix.Sdk.Common;
using Com.Rendatix.Sdk.Common.Device;
using Com.Rendatix.Sdk.Common.Socket;
using Com.Rendatix.Sdk.Network;
using Com.Rendatix.Sdk.Usb.Discovery;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkConnector']"
	[Register ("com/rendatix/sdk/network/NetworkConnector", DoNotGenerateAcw=true)]
	public class NetworkConnector : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Common.Socket.ISocketConnector, global::Java.IO.ISerializable {

		/// <summary>
		/// Holds the constant that the Register attribute ties to the Java member named ID, so
		/// managed code can read it without a JNI call.
		/// </summary>
		public static class InterfaceConsts {
			[Register ("ID")]
			public const string Id = "ISocketConnector";
		}

		/// <summary>
		/// JNI cache keyed by the Java class name; the constructor, every method invocation and
		/// every callback lookup below go through it, so the name must match the Java class
		/// exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/NetworkConnector", typeof (NetworkConnector));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same cache instead of being looked up
		/// again.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base type this class's own cache in place of the one Java.Lang.Object
			// would use.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the same class handle that _members holds.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists: it wraps the existing reference, and transfer
		/// decides whether this wrapper takes ownership of that reference or leaves it with the
		/// caller.
		/// </summary>
		protected NetworkConnector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network']/class[@name='NetworkConnector']/constructor[@name='NetworkConnector' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.common.device.Device']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/rendatix/sdk/common/device/Device;)V", "")]
		public unsafe NetworkConnector (string? ipAddress, global::Com.Rendatix.Sdk.Common.Device.Device? device) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor that takes a String and a Device; it selects
			// that overload and must match the Register attribute above.
			const string __id = "(Ljava/lang/String;Lcom/rendatix/sdk/common/device/Device;)V";

			// A nonzero handle means a Java instance is already bound to this wrapper, so no
			// second one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Copies ipAddress into a new Java string local reference, which is deleted in finally
			// once the constructor call has used it.
			var native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				// Two stack slots, filled in the order of the JNI signature: the string first,
				// then the device, where a null device becomes a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_ipAddress);
				__args [1] = new JniArgumentValue (device is null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// Starts Java construction for the runtime type, which may be a managed subclass.
				// SetHandle then binds the new reference to this wrapper and takes ownership of
				// it, and only after that does FinishCreateInstance complete construction with the
				// same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_ipAddress);
				// Keeps the device wrapper reachable until the Java call has returned, so its
				// handle stays valid while Java uses it.
				global::System.GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getConnectorIdentifier; it stays null until
		/// the handler is first requested.
		/// </summary>
		static Delegate? cb_getConnectorIdentifier;
#pragma warning disable 0169
		/// <summary>
		/// Found by the name given in the Register attribute. It builds the wrapping delegate on
		/// first use and returns the cached delegate after that.
		/// </summary>
		static Delegate GetGetConnectorIdentifierHandler ()
		{
			if (cb_getConnectorIdentifier == null)
				cb_getConnectorIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConnectorIdentifier);
			return cb_getConnectorIdentifier;
		}

		static IntPtr n_GetConnectorIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed wrapper for the calling Java object without taking ownership of
			// Java's reference. It then reads the property, which may be overridden, and hands
			// Java a new local reference.
			var __this = Java.Lang.Object.GetObject<NetworkConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ConnectorIdentifier);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Lang.Object? ConnectorIdentifier {
			// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/method[@name='getConnectorIdentifier' and count(parameter)=0]"
			[Register ("getConnectorIdentifier", "()Ljava/lang/Object;", "GetGetConnectorIdentifierHandler")]
			get {
				const string __id = "getConnectorIdentifier.()Ljava/lang/Object;";
				// Virtual call to the Java getter. The returned local reference becomes owned by
				// the wrapper that GetObject produces.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the getDevice callback delegate, built in the same way as the one above.
		/// </summary>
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
			// Returns the managed Device property to Java as a fresh local reference.
			var __this = Java.Lang.Object.GetObject<NetworkConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Device);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Rendatix.Sdk.Common.Device.Device? Device {
			// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/method[@name='getDevice' and count(parameter)=0]"
			[Register ("getDevice", "()Lcom/rendatix/sdk/common/device/Device;", "GetGetDeviceHandler")]
			get {
				const string __id = "getDevice.()Lcom/rendatix/sdk/common/device/Device;";
				// Uses the same virtual call and ownership handoff as ConnectorIdentifier, typed
				// as Device.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Device> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;
#pragma warning disable 0169
		static Delegate GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler ()
		{
			if (cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ == null)
				cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_);
			return cb_createConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_;
		}

		static IntPtr n_CreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_ (IntPtr jnienv, IntPtr native__this, IntPtr native_protocol)
		{
			// Wraps both the Java object and the protocol argument without taking ownership, since
			// Java still holds those references, then returns the managed result as a new local
			// reference.
			var __this = Java.Lang.Object.GetObject<NetworkConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var protocol = Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient> (native_protocol, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CreateConnectionSocket (protocol));
		}
#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocketConnector']/method[@name='createConnectionSocket' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.SocketClient']]"
		[Register ("createConnectionSocket", "(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;", "GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.ISocket? CreateConnectionSocket (global::Com.Rendatix.Sdk.Common.Socket.SocketClient? protocol)
		{
			const string __id = "createConnectionSocket.(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null protocol is passed to Java as a null reference instead of failing here.
				__args [0] = new JniArgumentValue (protocol is null ? IntPtr.Zero : ((global::Java.Lang.Object) protocol).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The socket comes back as an ISocket interface wrapper, and ownership of the
				// local reference moves to it.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps protocol alive through the call so its handle is not released while Java
				// reads it.
				GC.KeepAlive (protocol);
			}
		}

		static Delegate? cb_queryInterface_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetQueryInterface_Ljava_lang_String_Handler ()
		{
			if (cb_queryInterface_Ljava_lang_String_ == null)
				cb_queryInterface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_QueryInterface_Ljava_lang_String_);
			return cb_queryInterface_Ljava_lang_String_;
		}

		static IntPtr n_QueryInterface_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = Java.Lang.Object.GetObject<NetworkConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java id string into a managed string before calling the override; the
			// Java reference stays with the caller.
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.QueryInterface (id));
		}
#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IUnknown']/method[@name='queryInterface' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("queryInterface", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;", "GetQueryInterface_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.IUnknown? QueryInterface (string? id)
		{
			const string __id = "queryInterface.(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;";
			// New Java string for id, released in finally even if the call throws.
			var native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result arrives as an IUnknown wrapper that owns the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IUnknown> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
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

		static IntPtr n_Submit_Lcom_rendatix_sdk_common_Job_ (IntPtr jnienv, IntPtr native__this, IntPtr native_job)
		{
			var __this = Java.Lang.Object.GetObject<NetworkConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Maps the Java job to its managed wrapper and returns the managed JobState to Java as
			// a local reference.
			var job = Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Job> (native_job, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Submit (job));
		}
#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IUnknown']/method[@name='submit' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.Job']]"
		[Register ("submit", "(Lcom/rendatix/sdk/common/Job;)Lcom/rendatix/sdk/common/Job$JobState;", "GetSubmit_Lcom_rendatix_sdk_common_Job_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Job.JobState? Submit (global::Com.Rendatix.Sdk.Common.Job? job)
		{
			const string __id = "submit.(Lcom/rendatix/sdk/common/Job;)Lcom/rendatix/sdk/common/Job$JobState;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (job is null ? IntPtr.Zero : ((global::Java.Lang.Object) job).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is the JobState type nested in Job, wrapped with ownership of the
				// returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Job.JobState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps job reachable until Java has finished using its handle.
				GC.KeepAlive (job);
			}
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
		/// Booleans cross JNI by value, so unlike the other callbacks this one needs no handle
		/// conversion on return.
		/// </summary>
		static bool n_Validate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<NetworkConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Validate ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IUnknown']/method[@name='validate' and count(parameter)=0]"
		[Register ("validate", "()Z", "GetValidateHandler")]
		public virtual unsafe bool Validate ()
		{
			const string __id = "validate.()Z";
			// The Java boolean comes back directly, with no reference to wrap or release.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}
	}
}
