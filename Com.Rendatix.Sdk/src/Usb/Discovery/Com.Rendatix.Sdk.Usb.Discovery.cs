/*
 * Exposes a Java USB connector descriptor class to managed code as a subclass of the common
 * ConnectorDescriptor peer. Each managed member forwards to the Java method with the same JNI
 * signature through the shared _members table. Each member also has a static n_ callback paired
 * with a lazily cached delegate, so Java can call back into a managed subclass that overrides the
 * member. Values cross the boundary as JNI handles: strings and objects come back as local
 * references that the wrapper takes over, and object arguments are kept alive until the Java call
 * returns.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Usb.Discovery {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDescriptor']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/usb/discovery/UsbConnectorDescriptor", DoNotGenerateAcw=true)]
	public class UsbConnectorDescriptor : global::Com.Rendatix.Sdk.Common.ConnectorDescriptor {
		/// <summary>
		/// Binds this managed type to its Java class by JNI name. Every method lookup, every
		/// constructor call and the class handle below go through this one table, so the string
		/// must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/discovery/UsbConnectorDescriptor", typeof (UsbConnectorDescriptor));

		/// <summary>
		/// Raw JNI handle of the Java class, held by _members; callers use it but must not delete
		/// it.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the invoke helpers which class this wrapper
		/// declares. A call made on a managed subclass can then be sent to this Java implementation
		/// instead of being dispatched back into the subclass override, which would loop.
		/// </summary>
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

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected UsbConnectorDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDescriptor']/constructor[@name='UsbConnectorDescriptor' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.usb.BrUsbDevice']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/usb/BrUsbDevice;)V", "")]
		public unsafe UsbConnectorDescriptor (global::Com.Rendatix.Sdk.Usb.BrUsbDevice? device) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/rendatix/sdk/usb/BrUsbDevice;)V";

			// The base call leaves Handle at zero. A nonzero handle means the Java object was
			// created first and is only being bound to this instance, so no second Java object is
			// made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [1];
				// A null device is sent to Java as a null reference.
				__jniArgv [0] = new JniArgumentValue (device == null ? IntPtr.Zero : ((global::Java.Lang.Object) device).Handle);
				// Passing the runtime type lets a managed subclass get its own Java class instead
				// of the base one. SetHandle must take over the returned local reference before
				// FinishCreateInstance completes construction with the device argument.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __jniArgv);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __jniArgv);
			} finally {
				// Keeps the device wrapper, and with it its Java reference, from being collected
				// before the Java constructor has used it.
				global::System.GC.KeepAlive (device);
			}
		}

		/// <summary>
		/// Java-to-managed callback delegate, built on first request and then reused.
		/// </summary>
		static Delegate? cb_getDescriptorIdentifier;
#pragma warning disable 0169
		/// <summary>
		/// Named as a string in the Register attribute of DescriptorIdentifier, so it is found by
		/// name when the type is registered rather than called from C#.
		/// </summary>
		static Delegate GetGetDescriptorIdentifierHandler ()
		{
			if (cb_getDescriptorIdentifier is null)
				cb_getDescriptorIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDescriptorIdentifier);
			return cb_getDescriptorIdentifier;
		}
#pragma warning restore 0169

		/// <summary>
		/// Runs when Java calls getDescriptorIdentifier on an object whose managed type overrides
		/// the property. It finds the managed peer for the Java this without taking ownership,
		/// reads the property, and returns a new Java string as a local reference.
		/// </summary>
		static IntPtr n_GetDescriptorIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DescriptorIdentifier);
		}

		public override unsafe global::System.String? DescriptorIdentifier {
			[Register ("getDescriptorIdentifier", "()Ljava/lang/String;", "GetGetDescriptorIdentifierHandler")]
			get {
				const string __id = "getDescriptorIdentifier.()Ljava/lang/String;";
			
				// There are no arguments, so null is passed for the argument array. The Java
				// string comes back as a local reference, which GetString converts and releases.
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getModelName;
#pragma warning disable 0169
		static Delegate GetGetModelNameHandler ()
		{
			if (cb_getModelName is null)
				cb_getModelName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModelName);
			return cb_getModelName;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same path as n_GetDescriptorIdentifier, but reads ModelName.
		/// </summary>
		static IntPtr n_GetModelName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ModelName);
		}

		public override unsafe global::System.String? ModelName {
			[Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")]
			get {
				const string __id = "getModelName.()Ljava/lang/String;";
			
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_;
#pragma warning disable 0169
		static Delegate GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler ()
		{
			if (cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ is null)
				cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_);
			return cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java callback for createConnector. Both incoming handles are looked up with
		/// DoNotTransfer because Java still owns them, and the managed result is handed back as a
		/// new local reference.
		/// </summary>
		static IntPtr n_CreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_spec)
		{
			global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Device.CountrySpec? spec	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec> (native_spec, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateConnector (spec));
		}

		[Register ("createConnector", "(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;", "GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler")]
		public override unsafe global::Com.Rendatix.Sdk.Common.IConnector? CreateConnector (global::Com.Rendatix.Sdk.Common.Device.CountrySpec? spec)
		{
			const string __id = "createConnector.(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;";
			try {
				JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [1];
				// A null spec is passed to Java as a null reference.
				__jniArgv [0] = new JniArgumentValue (spec == null ? IntPtr.Zero : ((global::Java.Lang.Object) spec).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __jniArgv);
				// The Java result may be any IConnector implementation; it is wrapped as a managed
				// peer that owns the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IConnector> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (spec);
			}
		}

		static Delegate? cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;
#pragma warning disable 0169
		static Delegate GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler ()
		{
			if (cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ is null)
				cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_);
			return cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java callback for support; the managed bool maps directly to the Java boolean return.
		/// </summary>
		static bool n_Support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ (IntPtr jnienv, IntPtr native__this, IntPtr native_func)
		{
			global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.Discovery.UsbConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? func	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (native_func, JniHandleOwnership.DoNotTransfer);
			return __this.Support (func);
		}

		[Register ("support", "(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z", "GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler")]
		public override unsafe bool Support (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? func)
		{
			const string __id = "support.(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z";
			try {
				JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [1];
				__jniArgv [0] = new JniArgumentValue (func == null ? IntPtr.Zero : ((global::Java.Lang.Object) func).Handle);
				// The boolean comes back directly, with no reference to release.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __jniArgv);
			} finally {
				global::System.GC.KeepAlive (func);
			}
		}
	}
}
