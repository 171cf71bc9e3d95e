using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.mib']/class[@name='DeviceMIBQueryTable']"
	[global::Android.Runtime.Register("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryTable", DoNotGenerateAcw = true)]
	internal class DeviceMIBQueryTableInvoker : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryTable
	{
		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		/// the JNI reference or leaves it with the caller.
		/// </summary>
		public DeviceMIBQueryTableInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		
		/// <summary>
		/// The JNI class name must match the Java class exactly. Tying it to
		/// typeof(DeviceMIBQueryTableInvoker) makes method lookups resolve against
		/// DeviceMIBQueryTable for this managed peer.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryTable", typeof (DeviceMIBQueryTableInvoker));
		
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type that _members was built for, so the binding runtime can
			// tell this bound type apart from a managed subclass of it.
			get { return _members.ManagedPeerType; }
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.mib']/class[@name='DeviceMIBQueryTable']/method[@name='initializeTable' and count(parameter)=1 and parameter[1][@type='java.util.HashMap']]"
		[global::Android.Runtime.Register ("initializeTable", "(Ljava/util/HashMap;)V", "GetInitializeTable_Ljava_util_HashMap_Handler")]
		protected override unsafe void InitializeTable (global::System.Collections.Generic.IDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>? p0)
		{
			// Converts the dictionary into a local JNI reference to a Java map. This method owns
			// that reference and must delete it before returning.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>.ToLocalJniHandle (p0);
			try {
				// One stack slot holds the map argument. This is enough because the Java call
				// below returns before the frame ends.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The Java method is abstract here, so the call is dispatched virtually and runs
				// the implementation of the object's actual Java subclass.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("initializeTable.(Ljava/util/HashMap;)V", this, __args);
			} finally {
				// Runs in finally, so the local reference is freed even when the Java call throws.
				// Otherwise the call would leak one entry from the thread's limited
				// local-reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until after the native call, so the managed dictionary cannot
				// be collected while Java is still using its converted form.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
	
}

namespace Com.Rendatix.Sdk.Common.Presets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceBuilder']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceBuilder", DoNotGenerateAcw=true)]
	public class RendatixDeviceBuilder : global::Java.Lang.Object {

		/// <summary>
		/// Gives the same cached JNI class handle as ThresholdClass, for use by other code in the
		/// assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java builder that already exists instead of creating a new
		/// one.
		/// </summary>
		protected RendatixDeviceBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceBuilder", typeof (RendatixDeviceBuilder));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceBuilder']/constructor[@name='RendatixDeviceBuilder' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RendatixDeviceBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when construction came through a path that bound a Java
			// object. Creating another Java object here would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// Passing this.GetType() lets a managed subclass get an instance of its own Java peer
			// class rather than the base RendatixDeviceBuilder class.
			Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The wrapper takes ownership of the new local reference. The handle is bound before
			// the Java constructor runs, so callbacks made during that constructor can find this
			// managed object.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object that was just bound. It must
			// follow SetHandle.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Caches the delegate made on first request, so every later registration reuses the same
		/// instance.
		/// </summary>
		static Delegate? cb_build_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this when the Register attribute on Build names it, to get the native
		/// entry point for managed overrides of build.
		/// </summary>
		static Delegate GetBuild_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_Handler ()
		{
			if (cb_build_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_ == null)
				cb_build_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Build_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_);
			return cb_build_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_;
		}

		/// <summary>
		/// Java enters here when build is called on a managed subclass. The this pointer and both
		/// arguments are resolved without ownership, because the JNI caller still owns those
		/// references.
		/// </summary>
		static IntPtr n_Build_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_descriptor, IntPtr native_countrySpec)
		{
			global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? descriptor = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (native_descriptor, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Device.CountrySpec? countrySpec = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec> (native_countrySpec, JniHandleOwnership.DoNotTransfer);
			// Build is virtual, so a managed override runs. A null Java argument arrives as null
			// despite the '!'. The result goes back as a new local reference that Java takes over.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Build (descriptor!, countrySpec!));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceBuilder']/method[@name='build' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor'] and parameter[2][@type='com.rendatix.sdk.common.device.CountrySpec']]"
		[global::Android.Runtime.Register ("build", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/device/Device;", "GetBuild_Lcom_rendatix_sdk_common_ConnectorDescriptor_Lcom_rendatix_sdk_common_device_CountrySpec_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Device.Device? Build (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? descriptor, global::Com.Rendatix.Sdk.Common.Device.CountrySpec? countrySpec)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null descriptor is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((descriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) descriptor).Handle);
				__args [1] = new JniArgumentValue ((countrySpec == null) ? IntPtr.Zero : ((global::Java.Lang.Object) countrySpec).Handle);
				// For the bound type itself this is an ordinary virtual call. For a managed
				// subclass the runtime calls the Java implementation directly, so base.Build from
				// an override does not loop back into C#.
				global::Java.Interop.JniObjectReference _result = _members.InstanceMethods.InvokeVirtualObjectMethod ("build.(Lcom/rendatix/sdk/common/ConnectorDescriptor;Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/device/Device;", this, __args);
				// The wrapper takes ownership of the returned local reference. A null Java result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Device> (_result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both arguments alive until the call has returned, because only their raw
				// handles were handed to Java.
				global::System.GC.KeepAlive (descriptor);
				global::System.GC.KeepAlive (countrySpec);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceBuilder']/method[@name='generatePrinterFromMasterSpec' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.presets.RendatixDeviceMasterSpec'] and parameter[2][@type='com.rendatix.sdk.common.device.CountrySpec']]"
		[global::Android.Runtime.Register ("generatePrinterFromMasterSpec", "(Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec;Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/device/printer/Printer;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.Printer? GeneratePrinterFromMasterSpec (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec? deviceSpec, global::Com.Rendatix.Sdk.Common.Device.CountrySpec? lang)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((deviceSpec == null) ? IntPtr.Zero : ((global::Java.Lang.Object) deviceSpec).Handle);
				__args [1] = new JniArgumentValue ((lang == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lang).Handle);
				// A static call with no instance. Because the Register attribute gives no handler,
				// a subclass cannot intercept it.
				global::Java.Interop.JniObjectReference _result = _members.StaticMethods.InvokeObjectMethod ("generatePrinterFromMasterSpec.(Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec;Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/device/printer/Printer;", __args);
				// Ownership of the returned local reference passes to the Printer wrapper, the
				// same way as in Build.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.Printer> (_result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (deviceSpec);
				global::System.GC.KeepAlive (lang);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceBuilder']/method[@name='generateScannerFromMasterSpec' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.presets.RendatixDeviceMasterSpec']]"
		[global::Android.Runtime.Register ("generateScannerFromMasterSpec", "(Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec;)Lcom/rendatix/sdk/common/device/scanner/Scanner;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.Scanner? GenerateScannerFromMasterSpec (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec? deviceSpec)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((deviceSpec == null) ? IntPtr.Zero : ((global::Java.Lang.Object) deviceSpec).Handle);
				// Same pattern as the printer factory with one argument. A null deviceSpec is
				// passed as a Java null, and its handling is left to the Java side.
				global::Java.Interop.JniObjectReference _result = _members.StaticMethods.InvokeObjectMethod ("generateScannerFromMasterSpec.(Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec;)Lcom/rendatix/sdk/common/device/scanner/Scanner;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.Scanner> (_result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// deviceSpec must stay reachable until here, because Java was given only its
				// handle.
				global::System.GC.KeepAlive (deviceSpec);
			}
		}
	}
}
