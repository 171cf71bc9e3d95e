/*
 * Wraps a Java connector descriptor object in a managed peer, so .NET code can call its Java
 * methods and Java can call managed overrides of them. Each Java method is reached in two
 * directions. The managed member packs its arguments into JNI values and makes a virtual call
 * through the shared _members table. The static n_ callback, named in the member's Register
 * attribute and created on first request by its Get...Handler, turns JNI handles back into managed
 * objects and calls that managed member. Java strings this code creates as arguments are deleted
 * in finally blocks, and object arguments are kept alive until the Java call returns.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network.Discovery {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/network/discovery/NetworkConnectorDescriptor", DoNotGenerateAcw=true)]
	public class NetworkConnectorDescriptor : global::Com.Rendatix.Sdk.Common.ConnectorDescriptor {
		/// <summary>
		/// Gives the JNI class handle of this exact Java class from _members; the new modifier
		/// hides the base class's class_ref so each peer type resolves its own class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the given
		/// reference or only borrows it.
		/// </summary>
		protected NetworkConnectorDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One static table per class, keyed by the JNI class name; it looks up and caches method
		/// IDs from the __id strings used below.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/network/discovery/NetworkConnectorDescriptor", typeof (NetworkConnectorDescriptor));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']/constructor[@name='NetworkConnectorDescriptor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe NetworkConnectorDescriptor (string? ipAddress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, for example when Java created
			// it and this peer is being attached, so building a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Creates a JNI local reference to a Java string; it must be deleted in the finally
			// block below.
			var native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ipAddress);
				// Passing GetType() rather than this class lets a managed subclass allocate its
				// own Java counterpart class.
				var __llrefval1 = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				// The handle is set before the Java constructor runs so any callback it makes into
				// overridden members can find this peer.
				SetHandle (__llrefval1.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs whether or not construction threw, so the local string reference is always
				// released.
				JNIEnv.DeleteLocalRef (native_ipAddress);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate, null until the runtime first asks for the handler.
		/// </summary>
		static Delegate? cb_getDescriptorIdentifier;

		/// <summary>
		/// The runtime calls this handler, named in the Register attribute below, when it binds
		/// Java's getDescriptorIdentifier to managed code; the delegate is built once and reused.
		/// </summary>
		static Delegate GetGetDescriptorIdentifierHandler ()
		{
			if (cb_getDescriptorIdentifier is null)
				cb_getDescriptorIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDescriptorIdentifier);
			return cb_getDescriptorIdentifier;
		}

		static IntPtr n_GetDescriptorIdentifier (IntPtr jnienv, IntPtr native__this)
		{
		    // Finds the managed peer for the Java this pointer without taking over that reference,
		    // reads the property (which may be overridden) and returns a new Java string as a
		    // local reference.
		    return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DescriptorIdentifier);
		}

		public override unsafe string DescriptorIdentifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']/method[@name='getDescriptorIdentifier' and count(parameter)=0]"
			[Register ("getDescriptorIdentifier", "()Ljava/lang/String;", "GetGetDescriptorIdentifierHandler")]
			get {
				// The method name plus its JNI signature; _members uses this key to find and cache
				// the Java method ID.
				const string __id = "getDescriptorIdentifier.()Ljava/lang/String;";
				try {
					// A virtual call, so a Java subclass's override of getDescriptorIdentifier is
					// the one that runs.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString free the returned local reference after
					// copying the characters.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_getModelName;

		static Delegate GetGetModelNameHandler ()
		{
			// Built on first use and then reused, as with the other handlers.
			if (cb_getModelName is null)
				cb_getModelName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModelName);
			return cb_getModelName;
		}

		static IntPtr n_GetModelName (IntPtr jnienv, IntPtr native__this)
		{
		    // Same path as n_GetDescriptorIdentifier, but for the possibly null model name.
		    return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ModelName);
		}

		public override unsafe string? ModelName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']/method[@name='getModelName' and count(parameter)=0]"
			[Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")]
			get {
				const string __id = "getModelName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// A null Java string comes back as null, which the nullable return type
					// allows.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_;

		static Delegate GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler ()
		{
			if (cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ is null)
				cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_);
			return cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_;
		}

		static IntPtr n_CreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_spec)
		{
		     // Both handles are borrowed from the JNI call, so DoNotTransfer leaves their
		     // ownership with Java.
		     global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::Com.Rendatix.Sdk.Common.Device.CountrySpec value =  global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Device.CountrySpec> (native_spec, JniHandleOwnership.DoNotTransfer);
		    // ToLocalJniHandle hands Java a fresh local reference to the connector the managed
		    // override created.
		    return JNIEnv.ToLocalJniHandle( __this.CreateConnector (value));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']/method[@name='createConnector' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.device.CountrySpec']]"
		[Register ("createConnector", "(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;", "GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler")]
		public override unsafe global::Com.Rendatix.Sdk.Common.IConnector CreateConnector (global::Com.Rendatix.Sdk.Common.Device.CountrySpec? spec)
		{
			const string __id = "createConnector.(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null spec becomes a null JNI reference; the cast to Java.Lang.Object is needed
				// to read the handle of the managed wrapper.
				__args [0] = new JniArgumentValue (spec == null ? IntPtr.Zero : ((global::Java.Lang.Object) spec).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject takes over the returned local reference and gives back a managed
				// wrapper typed as IConnector.
				return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.IConnector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps spec reachable until the Java call has finished, so its handle cannot be
				// released while Java still uses it.
				global::System.GC.KeepAlive (spec);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_queryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_;

		static Delegate GetQueryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_Handler ()
		{
			if (cb_queryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_ is null)
				cb_queryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_QueryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_);
			return cb_queryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_;
		}

		static void n_QueryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mibTableKey, IntPtr native_queryObject)
		{
		     global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    string? mibTableKey = JNIEnv.GetString (native_mibTableKey, JniHandleOwnership.DoNotTransfer);
		    // The as cast turns a Java object of any other type into null rather than throwing.
		    global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject value =  global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject> (native_queryObject, JniHandleOwnership.DoNotTransfer) as Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject;
		    __this.QueryValue (mibTableKey, value);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']/method[@name='queryValue' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.mib.DeviceMIBQueryObject']]"
		[Register ("queryValue", "(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject;)V", "GetQueryValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_mib_DeviceMIBQueryObject_Handler")]
		public virtual unsafe void QueryValue (string? mibTableKey, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject? queryObject)
		{
			// QueryValue is declared virtual here, not override, so it first appears in this
			// class.
			const string __id = "queryValue.(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject;)V";
			var native_mibTableKey = JNIEnv.NewString (mibTableKey);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_mibTableKey);
				// A null queryObject is passed to Java as a null reference.
				__args [1] = new JniArgumentValue (queryObject == null ? IntPtr.Zero : queryObject.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the key string and keeps queryObject alive until the void call has
				// returned, even if it threw.
				JNIEnv.DeleteLocalRef (native_mibTableKey);
				global::System.GC.KeepAlive (queryObject);
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;

		static Delegate GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler ()
		{
			if (cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ is null)
				cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_);
			return cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;
		}

		static bool n_Support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ (IntPtr jnienv, IntPtr native__this, IntPtr native_func)
		{
		     global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		    global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function value =  global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (native_func, JniHandleOwnership.DoNotTransfer) as Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function;
		    // A Java boolean result maps straight onto the managed bool, with no handle to convert
		    // or free.
		    bool __ret = __this.Support (value);
		    return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDescriptor']/method[@name='support' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor.Function']]"
		[Register ("support", "(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z", "GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler")]
		public override unsafe bool Support (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? func)
		{
			const string __id = "support.(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// As in CreateConnector, null becomes a null reference and the cast exposes the
				// wrapper's handle.
				__args [0] = new JniArgumentValue (func == null ? IntPtr.Zero : ((global::Java.Lang.Object) func).Handle);
				// The primitive result needs no reference cleanup, so only func has to be kept
				// alive.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (func);
			}
		}
#pragma warning restore 0169
	}
}
