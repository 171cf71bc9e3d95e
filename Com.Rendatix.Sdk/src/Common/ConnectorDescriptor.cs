using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor", DoNotGenerateAcw=true)]
	public abstract class ConnectorDescriptor : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getDescriptorIdentifier' and count(parameter)=0]"
		public abstract string DescriptorIdentifier {
			// Abstract, so a managed subclass must supply the value. When Java calls
			// getDescriptorIdentifier on such a subclass, the runtime uses the handler name in
			// this attribute to get a delegate for n_GetDescriptorIdentifier. That method reads
			// this property and returns it to Java as a new string reference.
			[global::Android.Runtime.Register ("getDescriptorIdentifier", "()Ljava/lang/String;", "GetGetDescriptorIdentifierHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getModelName' and count(parameter)=0]"
		public abstract string ModelName {
			// Takes the same round trip as DescriptorIdentifier, through GetGetModelNameHandler
			// and n_GetModelName. This instance property is separate from the static
			// DeviceQueryKey.ModelName further down, which is a key name read from a Java static
			// field, not a value of this descriptor.
			[global::Android.Runtime.Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='createConnector' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.device.CountrySpec']]"
		[global::Android.Runtime.Register ("createConnector", "(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;", "GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler")]
		public abstract global::Com.Rendatix.Sdk.Common.IConnector? CreateConnector (global::Com.Rendatix.Sdk.Common.Device.CountrySpec? p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getConnectorValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getConnectorValue", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;", "GetGetConnectorValue_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? GetConnectorValue (string key) {
			// Copies the managed key into a new Java string held as a local reference, which the
			// finally block releases whether the call returns or throws. The result is a managed
			// AsnObject wrapper around whatever the Java getConnectorValue returns for that key;
			// the nullable return type allows for a null result.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				// The one-slot argument array lives on the stack, so the call allocates nothing on
				// the heap and the array is valid only while this method runs. The raw handles
				// stored in it are not tracked by the garbage collector.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				// The text passed here is the lookup key into _members: the Java method name, a
				// dot, then the JNI signature. It must match the Java declaration exactly, or the
				// method ID lookup fails at run time rather than at build time. The virtual helper
				// makes a normal virtual call when this object's runtime type is the declared
				// wrapper type, and a non-virtual call on the declared Java class otherwise, so a
				// managed override that calls this base method does not loop back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getConnectorValue.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper layer, which
				// takes over releasing it, so no explicit delete of the result appears in the
				// finally block.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on both the normal and the exception path. Without it each call would leave
				// one local reference in the current JNI frame, and a long loop on a thread that
				// never returns to Java could fill the local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getIntegerValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getIntegerValue", "(Ljava/lang/String;)Ljava/lang/Integer;", "GetGetIntegerValue_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Integer? GetIntegerValue (string key) {
			// Follows the same marshalling steps as GetConnectorValue, but the Java method returns
			// a boxed java.lang.Integer. The result is therefore a Java.Lang.Integer wrapper
			// rather than an int, and callers must allow for null because a boxed Java Integer can
			// be null.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getIntegerValue.(Ljava/lang/String;)Ljava/lang/Integer;", this, __args);
				// Wrapping takes ownership of the returned reference; the number itself is read
				// from the wrapper afterwards, for example through its IntValue method.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getStringValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getStringValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetStringValue_Ljava_lang_String_Handler")]
		public virtual unsafe string? GetStringValue (string key) {
			// This is the text-returning member of the keyed getter family; the key handling is
			// identical to the two methods above.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getStringValue.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// JNIEnv.GetString copies the Java characters into a managed string and, because
				// of TransferLocalRef, also deletes the returned local reference, so the result
				// needs no separate cleanup.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='setConnectorValue' and count(parameter)=2 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setConnectorValue", "(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", "GetSetConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler")]
		public virtual unsafe void SetConnectorValue (string key, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? value) {
			// Two arguments are marshalled with different ownership. The key becomes a fresh local
			// reference that this method owns and frees. The value is passed as the existing
			// handle of its wrapper, which stays owned by that wrapper and is not freed here.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				// A null value is sent as a zero handle, which Java receives as null. The cast to
				// Java.Lang.Object reaches the Handle of the wrapper.
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// This is the void variant of the virtual call helper: no result reference comes
				// back, so the key is the only reference to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setConnectorValue.(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				// Keeps the value wrapper reachable until the Java call has returned. Otherwise
				// the collector could finalize the wrapper and release its handle while Java is
				// still using the raw handle copied into the argument array.
				global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='support' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor.Function']]"
		[global::Android.Runtime.Register ("support", "(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z", "GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler")]
		public abstract bool Support (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='support' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("support", "(Ljava/lang/String;)Z", "GetSupport_Ljava_lang_String_Handler")]
		public virtual unsafe bool Support (string key) {
			// This overload asks Java whether a feature named by a string key is supported. The
			// other Support overload, taking a Function, is abstract and must be implemented by a
			// subclass. Both map to Java methods named support and differ only in their JNI
			// signatures.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				// The result is a primitive boolean, so no reference comes back and only the key
				// needs freeing in the finally block.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("support.(Ljava/lang/String;)Z", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref with this type's own Java class handle taken from
		/// _members, so code that needs the class of this Java type reads it here.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// This static per-type table resolves and caches JNI class, method and field IDs by the
		/// name.signature strings used throughout the class. It is readonly and created once per
		/// type, binding the Java class path to typeof(ConnectorDescriptor). A wrong path here
		/// breaks every Java call in the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor", typeof (ConnectorDescriptor));

		/// <summary>
		/// Gives the wrapper base classes and Java.Interop access to this type's member table;
		/// returning the static field means every instance shares one table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class that the virtual call helpers treat as the declared class when they
		/// choose between virtual and non-virtual dispatch, and the class a non-virtual call is
		/// made against.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type compared with the object's runtime type in that same choice. For a
		/// subclass instance the two differ, which makes the helpers call the Java implementation
		/// of this class directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and the runtime needs a managed wrapper for it,
		/// for example when a subclass instance is created from Java. The transfer argument tells
		/// the base class whether to take over and release the incoming reference or only copy it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
		protected ConnectorDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/constructor[@name='ConnectorDescriptor' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ConnectorDescriptor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the object is being created from the Java side, where
			// the Java object came first. In that case a second Java object must not be allocated,
			// so the constructor stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for the runtime type of this instance, not only for
			// ConnectorDescriptor, so a managed subclass is backed by its own Java class. The ()V
			// signature selects the Java constructor with no arguments.
			var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Attaches the new reference to this wrapper before the Java constructor runs, so any
			// Java callback into managed code during construction can already find this instance.
			SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction by running the Java constructor where the start step did not
			// already do so. These three steps must stay in this order.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the delegate for the getDescriptorIdentifier callback in a static field, so it
		/// stays alive for as long as Java holds the native function pointer made from it. A
		/// delegate collected while still registered would leave Java calling into freed code.
		/// </summary>
		static Delegate? cb_getDescriptorIdentifier;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on DescriptorIdentifier names this factory, and the runtime finds
		/// it by that name rather than through a direct call, which is why the unused-member
		/// warning is switched off around it. It builds the delegate on the first request and
		/// returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetDescriptorIdentifierHandler ()
		{
			// The cast picks the delegate type whose shape matches n_GetDescriptorIdentifier: two
			// IntPtr parameters and an IntPtr result. JNINativeWrapper.CreateDelegate then wraps
			// the method so it can be registered as a JNI native.
			if (cb_getDescriptorIdentifier == null)
				cb_getDescriptorIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDescriptorIdentifier);
			return cb_getDescriptorIdentifier;
		}

		/// <summary>
		/// Entry point for calls from Java. jnienv is the JNI environment of the calling thread,
		/// native__this is the Java object whose method was called, and the method runs on that
		/// Java thread.
		/// </summary>
		static IntPtr n_GetDescriptorIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the JNI caller and is
			// released by Java when this native frame returns. The lookup returns the managed
			// instance registered for that Java object, and the null-forgiving mark asserts that
			// one exists.
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the managed override and returns a new Java string as a local reference, which
			// belongs to Java once this method returns.
			return JNIEnv.NewString (__this.DescriptorIdentifier);
		}
#pragma warning restore 0169

		/// <summary>
		/// Uses the same caching and callback route as the descriptor identifier, here serving
		/// calls to getModelName.
		/// </summary>
		static Delegate? cb_getModelName;
#pragma warning disable 0169
		static Delegate GetGetModelNameHandler ()
		{
			if (cb_getModelName == null)
				cb_getModelName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModelName);
			return cb_getModelName;
		}

		/// <summary>
		/// The environment and the Java object arrive as raw handles, the same shape the PP_L
		/// delegate cast above declares.
		/// </summary>
		static IntPtr n_GetModelName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A new Java string is built on every call from the current value of the managed
			// ModelName; nothing is cached between calls.
			return JNIEnv.NewString (__this.ModelName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback plumbing for getVendorName. Unlike the two abstract properties above,
		/// VendorName has a Java implementation, so this route matters when a managed subclass
		/// overrides the property and Java then calls getVendorName on it.
		/// </summary>
		static Delegate? cb_getVendorName;
#pragma warning disable 0169
		static Delegate GetGetVendorNameHandler ()
		{
			if (cb_getVendorName == null)
				cb_getVendorName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVendorName);
			return cb_getVendorName;
		}

		static IntPtr n_GetVendorName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// If the override calls base.VendorName, the getter below reaches the Java
			// implementation through a non-virtual call, so control does not bounce back into this
			// handler.
			return JNIEnv.NewString (__this.VendorName);
		}
#pragma warning restore 0169

		/// <summary>
		/// A virtual property whose default getter asks Java; a subclass may override it, and Java
		/// calls then reach the override through the handler above.
		/// </summary>
		public virtual unsafe string VendorName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getVendorName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getVendorName", "()Ljava/lang/String;", "GetGetVendorNameHandler")]
			get {
				// No arguments are needed, so null is passed in place of an argument array and
				// there is nothing to free afterwards.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getVendorName.()Ljava/lang/String;", this, null);
				// TransferLocalRef makes the conversion release the returned Java string after
				// copying its characters; the null-forgiving mark declares the result non-null for
				// callers.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Callback route for createConnector, used when Java asks a managed subclass to build a
		/// connector for a given CountrySpec.
		/// </summary>
		static Delegate? cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_;
#pragma warning disable 0169
		static Delegate GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler ()
		{
			// The PPL_L cast matches the shape of n_CreateConnector: the environment, this and one
			// object argument in, and one object reference out.
			if (cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ == null)
				cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_);
			return cb_createConnector_Lcom_rendatix_sdk_common_device_CountrySpec_;
		}

		/// <summary>
		/// Wraps both incoming references without taking ownership, calls the managed
		/// CreateConnector and hands Java a new local reference to the Java object behind the
		/// returned connector.
		/// </summary>
		static IntPtr n_CreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p0 may be null, as the nullable parameter of CreateConnector allows; the managed
			// implementation decides what a missing country spec means.
			global::Com.Rendatix.Sdk.Common.Device.CountrySpec? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a fresh local reference for Java and leaves the managed
			// connector wrapper's own handle untouched.
			return JNIEnv.ToLocalJniHandle (__this.CreateConnector (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Route from Java into the managed GetConnectorValue, reached when Java calls
		/// getConnectorValue on an instance whose managed class overrides it.
		/// </summary>
		static Delegate? cb_getConnectorValue_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetConnectorValue_Ljava_lang_String_Handler ()
		{
			if (cb_getConnectorValue_Ljava_lang_String_ == null)
				cb_getConnectorValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetConnectorValue_Ljava_lang_String_);
			return cb_getConnectorValue_Ljava_lang_String_;
		}

		static IntPtr n_GetConnectorValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The key reference is borrowed from Java, so it is read with DoNotTransfer and not
			// deleted here. The null-forgiving mark forces the declared string? to be treated as
			// non-null before it is passed on.
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// If the override calls base.GetConnectorValue, the request goes back into Java
			// non-virtually, so one lookup can travel from Java into managed code and back into
			// Java.
			return JNIEnv.ToLocalJniHandle (__this.GetConnectorValue (key));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for getIntegerValue callbacks; it follows the same create-once pattern
		/// as the other handler fields.
		/// </summary>
		static Delegate? cb_getIntegerValue_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetIntegerValue_Ljava_lang_String_Handler ()
		{
			if (cb_getIntegerValue_Ljava_lang_String_ == null)
				cb_getIntegerValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetIntegerValue_Ljava_lang_String_);
			return cb_getIntegerValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Mirrors the connector-value callback for getIntegerValue. The managed Integer wrapper
		/// returned by the override is turned into a new local reference for Java.
		/// </summary>
		static IntPtr n_GetIntegerValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetIntegerValue (key));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for getStringValue callbacks.
		/// </summary>
		static Delegate? cb_getStringValue_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetStringValue_Ljava_lang_String_Handler ()
		{
			if (cb_getStringValue_Ljava_lang_String_ == null)
				cb_getStringValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetStringValue_Ljava_lang_String_);
			return cb_getStringValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives a borrowed key from Java and returns text to Java.
		/// </summary>
		static IntPtr n_GetStringValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the object-valued callbacks, the string result is converted with
			// JNIEnv.NewString instead of ToLocalJniHandle, because a managed string has no Java
			// handle of its own.
			return JNIEnv.NewString (__this.GetStringValue (key));
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback for setConnectorValue, which takes two object arguments and returns nothing;
		/// hence the PPLL_V delegate shape built below.
		/// </summary>
		static Delegate? cb_setConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
#pragma warning disable 0169
		static Delegate GetSetConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler ()
		{
			if (cb_setConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ == null)
				cb_setConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_);
			return cb_setConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
		}

		/// <summary>
		/// Both incoming references are borrowed only for the duration of this call; neither is
		/// deleted here.
		/// </summary>
		static void n_SetConnectorValue_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// value may be null and is passed to the managed setter unchanged.
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? value = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (native_value, JniHandleOwnership.DoNotTransfer);
			// The void result means nothing is handed back to Java.
			__this.SetConnectorValue (key, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Route into the abstract Support(Function) overload. Java calls on a managed subclass
		/// arrive here with the enum constant as a Java object reference.
		/// </summary>
		static Delegate? cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;
#pragma warning disable 0169
		static Delegate GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler ()
		{
			if (cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ == null)
				cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_);
			return cb_support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_;
		}

		static bool n_Support_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The enum argument is wrapped as a managed Function, which may be null; the managed
			// implementation decides how to answer for each constant.
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Support (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Route into the string-key Support overload. Both Support overloads share the Java name
		/// support, so their handlers and cache fields are told apart by the argument signature
		/// built into their names.
		/// </summary>
		static Delegate? cb_support_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSupport_Ljava_lang_String_Handler ()
		{
			if (cb_support_Ljava_lang_String_ == null)
				cb_support_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Support_Ljava_lang_String_);
			return cb_support_Ljava_lang_String_;
		}

		static bool n_Support_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorDescriptor __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual Support(string). A managed override may call the base, which
			// re-enters Java non-virtually.
			return __this.Support (key);
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey", DoNotGenerateAcw=true)]
		public class DeviceQueryKey : global::Java.Lang.Object {
			/// <summary>
			/// Each key property reads a Java static String field on every access: it fetches the
			/// field through _members, copies it into a managed string and releases the local
			/// reference. Nothing is cached on the managed side, so a loop that reads a key
			/// repeatedly crosses JNI each time; only the field ID is resolved once by _members.
			/// </summary>
			[global::Android.Runtime.Register ("Contact")]
			public static string Contact => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Contact.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			/// <summary>
			/// The field lookup key is the Java field name, a dot and the JNI type of
			/// java.lang.String; renaming either side breaks the lookup at run time, not at build
			/// time.
			/// </summary>
			[global::Android.Runtime.Register ("IPAddress")]
			public static string IPAddress => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("IPAddress.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("InterfaceMacAddress")]
			public static string InterfaceMacAddress => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("InterfaceMacAddress.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("LanMac")]
			public static string LanMac => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("LanMac.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("Location")]
			public static string Location => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Location.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			/// <summary>
			/// This is a static key name, distinct from the ModelName instance property of
			/// ConnectorDescriptor; the string it yields is whatever the Java field holds.
			/// </summary>
			[global::Android.Runtime.Register ("ModelName")]
			public static string ModelName => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("ModelName.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("NodeName")]
			public static string NodeName => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("NodeName.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("SerialNumber")]
			public static string SerialNumber => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SerialNumber.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("StatusDisplay")]
			public static string StatusDisplay => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("StatusDisplay.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("VendorID")]
			public static string VendorID => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("VendorID.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			/// <summary>
			/// This is likewise a key name that shares a member name with the VendorName property
			/// of the outer class, but it reads a different Java member.
			/// </summary>
			[global::Android.Runtime.Register ("VendorName")]
			public static string VendorName => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("VendorName.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("WidiMac")]
			public static string WidiMac => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WidiMac.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

			/// <summary>
			/// The keys of this class sit beside the nested groups below. The groups named
			/// DeviceStatus, Fax, Phoenix, Print and Scan share names with the constants of
			/// Function, but nothing in this code ties a group to its constant.
			/// </summary>
			[global::Android.Runtime.Register ("WlanMac")]
			public static string WlanMac => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WlanMac.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
			/// <summary>
			/// Returns the Java class of DeviceQueryKey itself, not of ConnectorDescriptor, because
			/// it reads this nested class's own _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// The Java class path uses the $ form that Java gives nested classes; if it differs
			/// from the real Java class name, every key property above fails.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey", typeof (ConnectorDescriptor.DeviceQueryKey));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Used, like the JniPeerMembers override above, by the instance call helpers; the key
			/// properties are static and do not go through it.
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
			/// Wraps an existing Java instance. All key members are static, so no instance is
			/// needed to read a key.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
			protected DeviceQueryKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/constructor[@name='ConnectorDescriptor.DeviceQueryKey' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe DeviceQueryKey () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Performs the same ordered Java construction as the ConnectorDescriptor default
				// constructor, against the DeviceQueryKey Java class.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$DeviceStatus']"
			[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$DeviceStatus", DoNotGenerateAcw=true)]
			public class DeviceStatus : global::Java.Lang.Object {
				/// <summary>
				/// Keys of the DeviceStatus group. Their Java fields live on the nested class
				/// ConnectorDescriptor$DeviceQueryKey$DeviceStatus, so each property reads through
				/// this class's own _members and not the outer one.
				/// </summary>
				[global::Android.Runtime.Register ("Code")]
				public static string Code => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Code.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("DisplayText")]
				public static string DisplayText => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("DisplayText.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				/// <summary>
				/// This key property is named Type, so inside DeviceStatus the simple name Type
				/// resolves to it rather than to System.Type; the ThresholdType override below
				/// therefore spells out global::System.Type.
				/// </summary>
				[global::Android.Runtime.Register ("Type")]
				public static string Type => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Type.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Binds this nested wrapper to its own Java class. Java resolves field IDs per
				/// class, so the outer table would not find these fields.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$DeviceStatus", typeof (ConnectorDescriptor.DeviceQueryKey.DeviceStatus));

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

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
				protected DeviceStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$DeviceStatus']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.DeviceStatus' and count(parameter)=0]"
				[global::Android.Runtime.Register (".ctor", "()V", "")]
				public unsafe DeviceStatus () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The construction guard and the following steps match the other wrappers;
					// only the Java class, taken from this class's _members, differs.
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
					SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Fax']"
			[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Fax", DoNotGenerateAcw=true)]
			public class Fax : global::Java.Lang.Object {
				/// <summary>
				/// Keys of the Fax group. Its Support key and the Support keys of the other groups
				/// are separate static fields on separate Java classes, so the same property name
				/// can yield a different string in each group.
				/// </summary>
				[global::Android.Runtime.Register ("CurrentReceiveMode")]
				public static string CurrentReceiveMode => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("CurrentReceiveMode.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("MaxMemoryCount")]
				public static string MaxMemoryCount => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("MaxMemoryCount.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				/// <summary>
				/// This Support property reads the field on the ...$DeviceQueryKey$Fax class only.
				/// </summary>
				[global::Android.Runtime.Register ("Support")]
				public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Scopes field lookups for the Fax keys to the Java Fax class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Fax", typeof (ConnectorDescriptor.DeviceQueryKey.Fax));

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

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
				protected Fax (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Fax']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Fax' and count(parameter)=0]"
				[global::Android.Runtime.Register (".ctor", "()V", "")]
				public unsafe Fax () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// The Fax wrapper builds its Java peer with the same ordered constructor steps
					// as the other wrappers.
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
					SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Fax']/class[@name='ConnectorDescriptor$DeviceQueryKey$Fax$ReceiveMode']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Fax$ReceiveMode", DoNotGenerateAcw=true)]
				public class ReceiveMode : global::Java.Lang.Object {
					/// <summary>
					/// ReceiveMode nests one level below Fax. Its five mode keys and its own
					/// Support key come from the Java class ...$Fax$ReceiveMode.
					/// </summary>
					[global::Android.Runtime.Register ("Cache")]
					public static string Cache => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Cache.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("CachePrint")]
					public static string CachePrint => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("CachePrint.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					/// <summary>
					/// Print here is a key property of ReceiveMode; inside this class the simple
					/// name refers to the property, not to the DeviceQueryKey.Print class.
					/// </summary>
					[global::Android.Runtime.Register ("Print")]
					public static string Print => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Print.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("Storage")]
					public static string Storage => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Storage.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("StoragePrint")]
					public static string StoragePrint => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("StoragePrint.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Each nested class keeps its own static table, initialized with the type
					/// before its first use.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Fax$ReceiveMode", typeof (ConnectorDescriptor.DeviceQueryKey.Fax.ReceiveMode));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected ReceiveMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Fax']/class[@name='ConnectorDescriptor$DeviceQueryKey$Fax$ReceiveMode']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Fax.ReceiveMode' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe ReceiveMode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// The same construction sequence applies, against the ReceiveMode Java
						// class.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Phoenix']"
			[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Phoenix", DoNotGenerateAcw=true)]
			public class Phoenix : global::Java.Lang.Object {
				/// <summary>
				/// The three key names of this group are read from the Java class
				/// ...$DeviceQueryKey$Phoenix.
				/// </summary>
				[global::Android.Runtime.Register ("Enabled")]
				public static string Enabled => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Enabled.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("Support")]
				public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("Version")]
				public static string Version => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Version.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Scopes the three key lookups above to their Java class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Phoenix", typeof (ConnectorDescriptor.DeviceQueryKey.Phoenix));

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

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
				protected Phoenix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Phoenix']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Phoenix' and count(parameter)=0]"
				[global::Android.Runtime.Register (".ctor", "()V", "")]
				public unsafe Phoenix () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Construction follows the shared pattern for this group's Java class.
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
					SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']"
			[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print", DoNotGenerateAcw=true)]
			public class Print : global::Java.Lang.Object {
				/// <summary>
				/// Top-level print keys. The narrower print groups that follow are nested classes,
				/// each bound to its own Java class.
				/// </summary>
				[global::Android.Runtime.Register ("Color")]
				public static string Color => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Color.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("Duplex")]
				public static string Duplex => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Duplex.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				/// <summary>
				/// This key reads the EngineType field of the Print Java class, not a field of any
				/// nested group.
				/// </summary>
				[global::Android.Runtime.Register ("EngineType")]
				public static string EngineType => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("EngineType.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Nested print key groups such as RendatixCommonPDL, CopyPrint, HBP and PostScript
				/// each carry their own member table.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print", typeof (ConnectorDescriptor.DeviceQueryKey.Print));

				/// <summary>
				/// Each group in this file returns its own table here, so the base wrapper never
				/// mixes lookups between groups.
				/// </summary>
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

				/// <summary>
				/// Wraps an existing Java instance of the Print key class without creating a new
				/// one.
				/// </summary>
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
				protected Print (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Print' and count(parameter)=0]"
				[global::Android.Runtime.Register (".ctor", "()V", "")]
				public unsafe Print () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					// Attaches the new Java object to this wrapper before FinishCreateInstance
					// runs the Java constructor.
					var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
					SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL", DoNotGenerateAcw=true)]
				public class RendatixCommonPDL : global::Java.Lang.Object {
					/// <summary>
					/// RendatixCommonPDL holds key names, and its Papers class nests one level
					/// deeper.
					/// </summary>
					[global::Android.Runtime.Register ("AutoRotate")]
					public static string AutoRotate => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("AutoRotate.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					/// <summary>
					/// This group's Support key sits next to AutoRotate; both are read from the
					/// Java class path given in _members below.
					/// </summary>
					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Binds the PDL group wrapper to its nested Java class.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL", typeof (ConnectorDescriptor.DeviceQueryKey.Print.RendatixCommonPDL));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected RendatixCommonPDL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Print.RendatixCommonPDL' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe RendatixCommonPDL () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// The guard skips allocation when the Java object already exists, exactly
						// as in the other wrappers.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}

					// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL$Papers']"
					[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL$Papers", DoNotGenerateAcw=true)]
					public class Papers : global::Java.Lang.Object {
						/// <summary>
						/// Paper-size key names. Each property fetches its Java field on access,
						/// like the other keys; A3, B4, Ledger and Legal name the keys only, and
						/// their string values are set on the Java side.
						/// </summary>
						[global::Android.Runtime.Register ("A3")]
						public static string A3 => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("A3.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						[global::Android.Runtime.Register ("B4")]
						public static string B4 => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("B4.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						[global::Android.Runtime.Register ("Ledger")]
						public static string Ledger => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Ledger.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						[global::Android.Runtime.Register ("Legal")]
						public static string Legal => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Legal.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						/// <summary>
						/// The paper group has its own Support key, distinct from the Support key
						/// of the enclosing PDL group.
						/// </summary>
						[global::Android.Runtime.Register ("Support")]
						public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
						internal static new IntPtr class_ref {
							get {
								return _members.JniPeerType.PeerReference.Handle;
							}
						}

						/// <summary>
						/// The deepest print lookup table, bound to the
						/// ...$RendatixCommonPDL$Papers Java class.
						/// </summary>
						static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL$Papers", typeof (ConnectorDescriptor.DeviceQueryKey.Print.RendatixCommonPDL.Papers));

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

						[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
						protected Papers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
						{
						}

						// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$RendatixCommonPDL$Papers']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Print.RendatixCommonPDL.Papers' and count(parameter)=0]"
						[global::Android.Runtime.Register (".ctor", "()V", "")]
						public unsafe Papers () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
						{
							// Same construction sequence, against the Papers Java class.
							if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
								return;

							var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
							SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
						}
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$CopyPrint']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$CopyPrint", DoNotGenerateAcw=true)]
				public class CopyPrint : global::Java.Lang.Object {
					/// <summary>
					/// CopyPrint holds one key, Support, read from the Java class
					/// ...$Print$CopyPrint.
					/// </summary>
					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the single CopyPrint key.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$CopyPrint", typeof (ConnectorDescriptor.DeviceQueryKey.Print.CopyPrint));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected CopyPrint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$CopyPrint']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Print.CopyPrint' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe CopyPrint () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for CopyPrint.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$HBP']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$HBP", DoNotGenerateAcw=true)]
				public class HBP : global::Java.Lang.Object {
					/// <summary>
					/// The HBP group also holds only a Support key, read from its own Java class.
					/// </summary>
					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the single HBP key.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$HBP", typeof (ConnectorDescriptor.DeviceQueryKey.Print.HBP));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected HBP (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$HBP']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Print.HBP' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe HBP () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for HBP.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$PostScript']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$PostScript", DoNotGenerateAcw=true)]
				public class PostScript : global::Java.Lang.Object {
					/// <summary>
					/// The PostScript group holds one Support key on its own Java class.
					/// </summary>
					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the single PostScript key.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Print$PostScript", typeof (ConnectorDescriptor.DeviceQueryKey.Print.PostScript));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected PostScript (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print']/class[@name='ConnectorDescriptor$DeviceQueryKey$Print$PostScript']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Print.PostScript' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe PostScript () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for PostScript.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']"
			[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan", DoNotGenerateAcw=true)]
			public class Scan : global::Java.Lang.Object {
				/// <summary>
				/// Scan keys: eleven properties on this class, with document-source geometry and
				/// feature groups nested below.
				/// </summary>
				[global::Android.Runtime.Register ("AutoCrop")]
				public static string AutoCrop => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("AutoCrop.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("CarrierSheet")]
				public static string CarrierSheet => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("CarrierSheet.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				/// <summary>
				/// Scan.Color and Print.Color are different fields on different Java classes, even
				/// though the managed names match.
				/// </summary>
				[global::Android.Runtime.Register ("Color")]
				public static string Color => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Color.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("ColorType")]
				public static string ColorType => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("ColorType.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("DetectJam")]
				public static string DetectJam => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("DetectJam.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				/// <summary>
				/// Scan.Duplex likewise reads the Scan Java class, not the Duplex field of Print.
				/// </summary>
				[global::Android.Runtime.Register ("Duplex")]
				public static string Duplex => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Duplex.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("MainResMax")]
				public static string MainResMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("MainResMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("MultiFeed")]
				public static string MultiFeed => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("MultiFeed.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("Protocol")]
				public static string Protocol => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Protocol.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("SkewAdjust")]
				public static string SkewAdjust => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SkewAdjust.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

				[global::Android.Runtime.Register ("Support")]
				public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Table for the Scan keys; the nested scan groups below each keep their own.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan", typeof (ConnectorDescriptor.DeviceQueryKey.Scan));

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

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
				protected Scan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan' and count(parameter)=0]"
				[global::Android.Runtime.Register (".ctor", "()V", "")]
				public unsafe Scan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Same construction sequence for the Scan key class.
					if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
						return;

					var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
					SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$ADFBack']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$ADFBack", DoNotGenerateAcw=true)]
				public class ADFBack : global::Java.Lang.Object {
					/// <summary>
					/// Four size bounds for the back side, mirrored by ADFFront below. The property
					/// names are the same but the Java classes are separate, so the two groups must
					/// not be swapped.
					/// </summary>
					[global::Android.Runtime.Register ("HeightMax")]
					public static string HeightMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("HeightMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("HeightMin")]
					public static string HeightMin => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("HeightMin.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("WidthMax")]
					public static string WidthMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WidthMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("WidthMin")]
					public static string WidthMin => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WidthMin.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Bound to ...$Scan$ADFBack; a copy-paste slip to the front class here would
					/// silently return the front-side keys.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$ADFBack", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.ADFBack));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected ADFBack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$ADFBack']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.ADFBack' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe ADFBack () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for ADFBack.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$ADFFront']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$ADFFront", DoNotGenerateAcw=true)]
				public class ADFFront : global::Java.Lang.Object {
					/// <summary>
					/// The front-side bounds match ADFBack in name and read from the
					/// ...$Scan$ADFFront Java class.
					/// </summary>
					[global::Android.Runtime.Register ("HeightMax")]
					public static string HeightMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("HeightMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("HeightMin")]
					public static string HeightMin => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("HeightMin.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("WidthMax")]
					public static string WidthMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WidthMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("WidthMin")]
					public static string WidthMin => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WidthMin.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the front-side bounds.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$ADFFront", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.ADFFront));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected ADFFront (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$ADFFront']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.ADFFront' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe ADFFront () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for ADFFront.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$AutoDocumentSize']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$AutoDocumentSize", DoNotGenerateAcw=true)]
				public class AutoDocumentSize : global::Java.Lang.Object {
					/// <summary>
					/// Two keys covering automatic document-size support, one for formed and one
					/// for unformed documents, read from the AutoDocumentSize Java class.
					/// </summary>
					[global::Android.Runtime.Register ("FormedSupport")]
					public static string FormedSupport => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("FormedSupport.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("UnformedSupport")]
					public static string UnformedSupport => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("UnformedSupport.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the two AutoDocumentSize keys.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$AutoDocumentSize", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.AutoDocumentSize));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected AutoDocumentSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$AutoDocumentSize']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.AutoDocumentSize' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe AutoDocumentSize () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for AutoDocumentSize.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CopyScan']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$CopyScan", DoNotGenerateAcw=true)]
				public class CopyScan : global::Java.Lang.Object {
					/// <summary>
					/// CopyScan holds a single Support key on its own Java class.
					/// </summary>
					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the CopyScan key.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$CopyScan", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.CopyScan));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected CopyScan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CopyScan']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.CopyScan' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe CopyScan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for CopyScan.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan", DoNotGenerateAcw=true)]
				public class CornerScan : global::Java.Lang.Object {
					/// <summary>
					/// The CornerScan Support key; the ExcessSize group for the four edges nests
					/// inside this class.
					/// </summary>
					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan$ExcessSize']"
					[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan$ExcessSize", DoNotGenerateAcw=true)]
					public class ExcessSize : global::Java.Lang.Object {
						/// <summary>
						/// The four edge keys of ExcessSize are read from
						/// ...$CornerScan$ExcessSize, one level below CornerScan.
						/// </summary>
						[global::Android.Runtime.Register ("Bottom")]
						public static string Bottom => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Bottom.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						[global::Android.Runtime.Register ("Left")]
						public static string Left => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Left.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						[global::Android.Runtime.Register ("Right")]
						public static string Right => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Right.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

						[global::Android.Runtime.Register ("Top")]
						public static string Top => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Top.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
						internal static new IntPtr class_ref {
							get {
								return _members.JniPeerType.PeerReference.Handle;
							}
						}

						/// <summary>
						/// This table belongs to ExcessSize alone; the CornerScan table is declared
						/// further down.
						/// </summary>
						static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan$ExcessSize", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.CornerScan.ExcessSize));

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

						[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
						protected ExcessSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
						{
						}

						// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan$ExcessSize']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.CornerScan.ExcessSize' and count(parameter)=0]"
						[global::Android.Runtime.Register (".ctor", "()V", "")]
						public unsafe ExcessSize () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
						{
							// Same construction sequence for ExcessSize.
							if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
								return;

							var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
							SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
						}
					}

					/// <summary>
					/// CornerScan declares its class_ref and _members after the nested ExcessSize
					/// class. Declaration order does not matter here, and the ExcessSize members
					/// above use ExcessSize's own table, not this one.
					/// </summary>
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the CornerScan Support key.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.CornerScan));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected CornerScan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$CornerScan']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.CornerScan' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe CornerScan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for CornerScan.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$Flatbed']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$Flatbed", DoNotGenerateAcw=true)]
				public class Flatbed : global::Java.Lang.Object {
					/// <summary>
					/// The Flatbed group offers only maximum height and width keys, with no minimum
					/// keys as the ADF groups have.
					/// </summary>
					[global::Android.Runtime.Register ("HeightMax")]
					public static string HeightMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("HeightMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("WidthMax")]
					public static string WidthMax => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("WidthMax.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the two Flatbed keys.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$Flatbed", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.Flatbed));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected Flatbed (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$Flatbed']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.Flatbed' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe Flatbed () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence for Flatbed.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}

				// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$LongDocument']"
				[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$LongDocument", DoNotGenerateAcw=true)]
				public class LongDocument : global::Java.Lang.Object {
					/// <summary>
					/// Keys for long-document scanning: a maximum and a support flag, read from the
					/// LongDocument Java class.
					/// </summary>
					[global::Android.Runtime.Register ("Max")]
					public static string Max => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Max.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;

					[global::Android.Runtime.Register ("Support")]
					public static string Support => JNIEnv.GetString (_members.StaticFields.GetObjectValue ("Support.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					/// <summary>
					/// Table for the LongDocument keys.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryKey$Scan$LongDocument", typeof (ConnectorDescriptor.DeviceQueryKey.Scan.LongDocument));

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

					[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
					protected LongDocument (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryKey']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan']/class[@name='ConnectorDescriptor$DeviceQueryKey$Scan$LongDocument']/constructor[@name='ConnectorDescriptor.DeviceQueryKey.Scan.LongDocument' and count(parameter)=0]"
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe LongDocument () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same construction sequence, and the last key wrapper in the
						// DeviceQueryKey tree.
						if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
							return;

						var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
						SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryObject", DoNotGenerateAcw=true)]
		public abstract class DeviceQueryObject : global::Java.Lang.Object {
			/// <summary>
			/// The abstract query-object wrapper exposes its Java class handle in the same way as
			/// the other wrappers.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Bound to typeof(DeviceQueryObject); the invoker class below has its own table for
			/// the same Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryObject", typeof (DeviceQueryObject));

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

			/// <summary>
			/// Used by the runtime, and by DeviceQueryObjectInvoker's constructor, to wrap an
			/// existing Java query object.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
			protected DeviceQueryObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/constructor[@name='ConnectorDescriptor.DeviceQueryObject' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe DeviceQueryObject () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A managed subclass instance gets its Java object from the ordered steps below
				// unless Java created it first.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Cached delegate for canQuery callbacks into a managed subclass.
			/// </summary>
			static Delegate? cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
#pragma warning disable 0169
			static Delegate GetCanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler ()
			{
				if (cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_ == null)
					cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_CanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_);
				return cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
			}

			/// <summary>
			/// Java passes the query object and the descriptor being asked about; both references
			/// are borrowed for this call.
			/// </summary>
			static bool n_CanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The descriptor may arrive as null; CanQuery receives it as given.
				global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The boolean answer of the managed implementation goes straight back to Java.
				return __this.CanQuery (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/method[@name='canQuery' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor']]"
			[global::Android.Runtime.Register ("canQuery", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;)Z", "GetCanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler")]
			public abstract bool CanQuery (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0);

			/// <summary>
			/// Cached delegate for endQuery callbacks; the three-argument signature is spelled out
			/// in the field name.
			/// </summary>
			static Delegate? cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
#pragma warning disable 0169
			static Delegate GetEndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler ()
			{
				// The PPLLL_Z cast matches n_EndQuery: the environment, this and three object
				// references in, a boolean out.
				if (cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ == null)
					cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_EndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_);
				return cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
			}

			/// <summary>
			/// Three borrowed arguments, a descriptor, a string and an AsnObject, are wrapped or
			/// copied before the managed EndQuery runs.
			/// </summary>
			static bool n_EndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The string is copied into managed memory; the Java reference stays owned by the
				// caller and is not deleted here.
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? p2 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (native_p2, JniHandleOwnership.DoNotTransfer);
				// The boolean result of the managed EndQuery is returned to Java unchanged.
				return __this.EndQuery (p0, p1, p2);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/method[@name='endQuery' and count(parameter)=3 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObject']]"
			[global::Android.Runtime.Register ("endQuery", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)Z", "GetEndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler")]
			public abstract bool EndQuery (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0, string? p1, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? p2);

			/// <summary>
			/// Cached delegate for initializeQuery, which takes no arguments beyond the object
			/// itself.
			/// </summary>
			static Delegate? cb_initializeQuery;
#pragma warning disable 0169
			static Delegate GetInitializeQueryHandler ()
			{
				// The PP_V cast matches a method taking only the environment and this and
				// returning nothing.
				if (cb_initializeQuery == null)
					cb_initializeQuery = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InitializeQuery);
				return cb_initializeQuery;
			}

			static void n_InitializeQuery (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Calls the managed implementation; there is no result to send back to Java.
				__this.InitializeQuery ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/method[@name='initializeQuery' and count(parameter)=0]"
			[global::Android.Runtime.Register ("initializeQuery", "()V", "GetInitializeQueryHandler")]
			public abstract void InitializeQuery ();
		}

		[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryObject", DoNotGenerateAcw=true)]
		internal class DeviceQueryObjectInvoker : DeviceQueryObject {
			/// <summary>
			/// Takes the existing Java reference and its ownership mode straight to the base
			/// wrapper constructor.
			/// </summary>
			public DeviceQueryObjectInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Registers the same Java class as DeviceQueryObject but maps it to
			/// typeof(DeviceQueryObjectInvoker), so the threshold checks see the invoker as the
			/// declared type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$DeviceQueryObject", typeof (DeviceQueryObjectInvoker));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The invoker overrides only ThresholdType; ThresholdClass comes from
			/// DeviceQueryObject, whose table names the same Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/method[@name='canQuery' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor']]"
			[global::Android.Runtime.Register ("canQuery", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;)Z", "GetCanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler")]
			public override unsafe bool CanQuery (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0)
			{
				// The lookup key is kept in a constant so the same text identifies the Java method
				// on every call.
				const string __id = "canQuery.(Lcom/rendatix/sdk/common/ConnectorDescriptor;)Z";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// Passes the descriptor's existing handle, or zero for null; the descriptor
					// wrapper keeps ownership.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The abstract call helper dispatches virtually in Java, since this wrapper
					// has no Java base implementation to call non-virtually.
					return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				} finally {
					// Keeps the descriptor wrapper and its handle alive until Java has finished
					// with the raw handle.
					global::System.GC.KeepAlive (p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/method[@name='endQuery' and count(parameter)=3 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObject']]"
			[global::Android.Runtime.Register ("endQuery", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)Z", "GetEndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler")]
			public override unsafe bool EndQuery (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0, string? p1, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? p2)
			{
				// Lookup key for the three-argument endQuery method; it must match the Java
				// signature exactly.
				const string __id = "endQuery.(Lcom/rendatix/sdk/common/ConnectorDescriptor;Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)Z";
				// The string argument becomes a local reference owned by this method.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
					// The descriptor and AsnObject handles are borrowed from their wrappers; only
					// the string slot holds a reference this method owns.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (native_p1);
					__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					// Dispatches virtually to the Java implementation of endQuery and returns its
					// boolean.
					return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				} finally {
					// The string's local reference is deleted only when p1 was non-null.
					if (p1 != null) {
						JNIEnv.DeleteLocalRef (native_p1);
					}
					// Both object wrappers are kept reachable until the Java call has returned,
					// for the same reason as in CanQuery.
					global::System.GC.KeepAlive (p0);
					global::System.GC.KeepAlive (p2);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$DeviceQueryObject']/method[@name='initializeQuery' and count(parameter)=0]"
			[global::Android.Runtime.Register ("initializeQuery", "()V", "GetInitializeQueryHandler")]
			public override unsafe void InitializeQuery ()
			{
				const string __id = "initializeQuery.()V";
				// No arguments and no result, so no argument array and no cleanup are needed.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$Function']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor$Function", DoNotGenerateAcw=true)]
		public sealed class Function : global::Java.Lang.Enum {
			/// <summary>
			/// Managed view of a Java enum. Each constant property reads the Java static field and
			/// wraps it, taking ownership of the returned reference.
			/// </summary>
			[global::Android.Runtime.Register ("DeviceStatus")]
			public static global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function DeviceStatus => GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (_members.StaticFields.GetObjectValue ("DeviceStatus.Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;").Handle, JniHandleOwnership.TransferLocalRef);

			/// <summary>
			/// The Fax constant shares its name with the DeviceQueryKey.Fax key group.
			/// </summary>
			[global::Android.Runtime.Register ("Fax")]
			public static global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function Fax => GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (_members.StaticFields.GetObjectValue ("Fax.Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;").Handle, JniHandleOwnership.TransferLocalRef);

			[global::Android.Runtime.Register ("Phoenix")]
			public static global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function Phoenix => GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (_members.StaticFields.GetObjectValue ("Phoenix.Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;").Handle, JniHandleOwnership.TransferLocalRef);

			[global::Android.Runtime.Register ("Print")]
			public static global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function Print => GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (_members.StaticFields.GetObjectValue ("Print.Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;").Handle, JniHandleOwnership.TransferLocalRef);

			/// <summary>
			/// Scan is the last of the five constant properties defined here.
			/// </summary>
			[global::Android.Runtime.Register ("Scan")]
			public static global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function Scan => GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (_members.StaticFields.GetObjectValue ("Scan.Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;").Handle, JniHandleOwnership.TransferLocalRef);
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Table for the Function enum class, used by the constant properties and the two
			/// static methods below.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor$Function", typeof (Function));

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

			/// <summary>
			/// Internal, so code outside this assembly cannot construct values; they come from the
			/// static members below or from the runtime wrapping an enum reference that arrives
			/// from Java.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "required for JNI activation")]
			internal Function (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$Function']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? ValueOf (string? name)
			{
				// Java's Enum.valueOf matches the name exactly, including case, and throws
				// IllegalArgumentException when no constant matches; that exception reaches
				// managed code as a Java exception wrapper.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call helper: there is no instance, so the call goes to the Java class
					// resolved by _members.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The name's local reference is released on every path, including when valueOf
					// throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor$Function']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function?[]? Values ()
			{
				// Java's values() returns a new array on each call, so changing the result does
				// not affect the enum.
				const string __id = "values.()[Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed array of Function wrappers and,
				// because of TransferLocalRef, releases the Java array reference.
				return (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function));
			}
		}
	}
}
