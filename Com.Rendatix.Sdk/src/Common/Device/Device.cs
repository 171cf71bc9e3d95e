/*
 * Wraps a serializable Java device description whose public instance fields hold a regional
 * specification, a data-control object, fax, printer and scanner components, and name and address
 * strings. Each property reads or writes the Java field directly by name and JNI type, so getters
 * always reflect current Java state and setters replace the Java field, with no managed copy kept.
 * Object setters turn the managed peer into a temporary local reference, and string setters build
 * a temporary Java string; both are deleted once the field is set. The public constructor creates
 * the Java object unless a handle is already bound. UpdateCountrySpec is bridged both ways:
 * managed calls go to the Java method, and Java calls on a managed subclass reach its override
 * through the registered callback.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/Device", DoNotGenerateAcw = true)]
    public class Device : global::Java.Lang.Object, global::Java.IO.ISerializable
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='countrySpec']"
        [global::Android.Runtime.Register("countrySpec")]
        public global::Com.Rendatix.Sdk.Common.Device.CountrySpec CountrySpec
        {
            get
            {
                // Reads the Java field at the moment of the call. A Java null yields a managed
                // null, and changes made on the Java side are visible on the next read.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.InstanceFields.GetObjectValue("countrySpec.Lcom/rendatix/sdk/common/device/CountrySpec;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // A local reference to the value's Java object, or a zero handle for null, which
                // clears the Java field.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    // The Java field keeps its own reference to the object once set, so the
                    // temporary local handle can be deleted right after.
                    _members.InstanceFields.SetValue("countrySpec.Lcom/rendatix/sdk/common/device/CountrySpec;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    // Releases only the temporary local reference; the object stays reachable
                    // through the field just written.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='dataControl']"
        [global::Android.Runtime.Register("dataControl")]
        public global::Com.Rendatix.Sdk.Common.Device.Datacontrol.DataControl DataControl
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Datacontrol.DataControl>(_members.InstanceFields.GetObjectValue("dataControl.Lcom/rendatix/sdk/common/device/datacontrol/DataControl;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("dataControl.Lcom/rendatix/sdk/common/device/datacontrol/DataControl;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='fax']"
        [global::Android.Runtime.Register("fax")]
        public global::Com.Rendatix.Sdk.Common.Device.Fax.Fax Fax
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.Fax>(_members.InstanceFields.GetObjectValue("fax.Lcom/rendatix/sdk/common/device/fax/Fax;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("fax.Lcom/rendatix/sdk/common/device/fax/Fax;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='macaddress']"
        [global::Android.Runtime.Register("macaddress")]
        public string Macaddress
        {
            get
            {
                // GetString copies the Java string into a managed string and, under
                // TransferLocalRef, releases the field reference, so the result is a snapshot.
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("macaddress.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Builds a new Java string from the managed value; the Java field then refers to
                // that new string, not to any earlier one.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("macaddress.Ljava/lang/String;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='modelName']"
        [global::Android.Runtime.Register("modelName")]
        public string ModelName
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("modelName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("modelName.Ljava/lang/String;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='nodeName']"
        [global::Android.Runtime.Register("nodeName")]
        public string NodeName
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("nodeName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("nodeName.Ljava/lang/String;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='printer']"
        [global::Android.Runtime.Register("printer")]
        public global::Com.Rendatix.Sdk.Common.Device.Printer.Printer Printer
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.Printer>(_members.InstanceFields.GetObjectValue("printer.Lcom/rendatix/sdk/common/device/printer/Printer;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("printer.Lcom/rendatix/sdk/common/device/printer/Printer;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/field[@name='scanner']"
        [global::Android.Runtime.Register("scanner")]
        public global::Com.Rendatix.Sdk.Common.Device.Scanner.Scanner Scanner
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.Scanner>(_members.InstanceFields.GetObjectValue("scanner.Lcom/rendatix/sdk/common/device/scanner/Scanner;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("scanner.Lcom/rendatix/sdk/common/device/scanner/Scanner;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Gives this class's JNI handle in place of the base Object's, for code that looks up Java
        /// members of this class by reference.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used by the runtime and by subclasses to wrap a Java Device that already exists, without
        /// creating a new Java object.
        /// </summary>
        protected Device(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/Device", typeof(global::Com.Rendatix.Sdk.Common.Device.Device));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/constructor[@name='Device' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe Device() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // JNI signature of the Java no-argument constructor, shared by the start and finish
            // steps below.
            const string __id = "()V";

            // A handle is already bound when this managed object is being attached to a Java
            // instance that already exists, and creating a second Java object would orphan it.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try
            {
                // Passing GetType() lets a managed subclass have the Java instance created for its
                // own runtime type instead of the base Java class.
                var __rm = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
                // Binds the new reference to this wrapper and takes ownership of it. This must
                // happen before FinishCreateInstance, which receives this and needs its handle.
                SetHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction of the Java object for the same signature used to start
                // it.
                _members.InstanceMethods.FinishCreateInstance(__id, this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached callback delegate for Java calls to updateCountrySpec. It is null until the
        /// runtime first asks for it.
        /// </summary>
        static global::System.Delegate cb_updateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on UpdateCountrySpec; the runtime calls it when it binds
        /// the native method for a managed subclass.
        /// </summary>
        static global::System.Delegate GetUpdateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_Handler()
        {
            // The delegate is created once and reused. CreateDelegate wraps the n_ method so that
            // managed exceptions are handed back to Java rather than escaping across the native
            // boundary.
            if (cb_updateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_ == null)
                cb_updateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_UpdateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_);
            return cb_updateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_;
        }

        /// <summary>
        /// Entry point for Java calls. DoNotTransfer is used for both handles because those
        /// references belong to the calling JNI frame, not to these wrappers.
        /// </summary>
        static void n_UpdateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_(IntPtr jnienv, IntPtr native__this, IntPtr native_country)
        {
            global::Com.Rendatix.Sdk.Common.Device.Device __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Device>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Rendatix.Sdk.Common.Device.CountrySpec country = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(native_country, JniHandleOwnership.DoNotTransfer);
            // A virtual call, so a managed subclass that overrides UpdateCountrySpec receives
            // calls made from Java.
            __this.UpdateCountrySpec(country);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Device']/method[@name='updateCountrySpec' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.device.CountrySpec']]"
        [global::Android.Runtime.Register("updateCountrySpec", "(Lcom/rendatix/sdk/common/device/CountrySpec;)V", "GetUpdateCountrySpec_Lcom_rendatix_sdk_common_device_CountrySpec_Handler")]
        public virtual unsafe void UpdateCountrySpec(global::Com.Rendatix.Sdk.Common.Device.CountrySpec country)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null country is passed to Java as a null reference rather than failing here.
                __args[0] = new JniArgumentValue(country == null ? IntPtr.Zero : ((global::Java.Lang.Object) country).Handle);
                // Calls the Java updateCountrySpec on this object's Java instance with the country
                // reference set up above.
                _members.InstanceMethods.InvokeVirtualVoidMethod("updateCountrySpec.(Lcom/rendatix/sdk/common/device/CountrySpec;)V", this, __args);
            }
            finally
            {
                // Keeps the country wrapper reachable until the Java call returns, so its handle
                // cannot be released by a collection while Java is still using it.
                global::System.GC.KeepAlive(country);
            }
        }

    }
}
