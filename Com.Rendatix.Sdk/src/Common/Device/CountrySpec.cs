/*
 * Wraps a Java enum of regional specifications, with one static property for each constant, as a
 * sealed subclass of Java.Lang.Enum. Every property and method resolves through the static
 * _members table for the Java class, so nothing is cached on the managed side and each access
 * crosses JNI. Besides the standard ValueOf and Values, FromISO_3166_1_Alpha2 forwards a
 * two-letter country code to a static Java method that picks the constant. That mapping lives
 * entirely on the Java side, so its result for codes it does not know depends on the Java
 * implementation. Instances are never constructed here, only wrapped around references returned
 * from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='CountrySpec']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/CountrySpec", DoNotGenerateAcw = true)]
    public sealed class CountrySpec : global::Java.Lang.Enum
    {


        [global::Android.Runtime.Register("Asia")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec Asia
        {
            get
            {
                // Each constant property does the same thing: it reads the named static field and
                // wraps the reference, taking ownership of it. The Register name must match the
                // Java field name exactly, otherwise the lookup fails at runtime.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("Asia.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("China")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec China
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("China.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("EastAsia")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec EastAsia
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("EastAsia.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("Europe")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec Europe
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("Europe.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("Japan")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec Japan
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("Japan.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("Oceania")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec Oceania
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("Oceania.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("Others")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec Others
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("Others.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("USCanada")]
        public static global::Com.Rendatix.Sdk.Common.Device.CountrySpec USCanada
        {
            get
            {
                // The field key spells the Java constant name exactly as declared, so renaming the
                // managed property is harmless but changing this string breaks the field lookup.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(_members.StaticFields.GetObjectValue("USCanada.Lcom/rendatix/sdk/common/device/CountrySpec;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Hides the base class_ref so code using this type gets the handle of this Java class
        /// rather than java.lang.Enum.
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


        /// <summary>
        /// Used by the runtime together with ThresholdType to decide which Java class this managed
        /// type corresponds to when calls are dispatched.
        /// </summary>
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
        /// Wraps an existing Java reference. The transfer mode decides whether this wrapper takes
        /// over and later releases that reference.
        /// </summary>
        internal CountrySpec(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Must name the same Java class that the Register attribute on the type names, or every
        /// field and method lookup here resolves against the wrong class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/CountrySpec", typeof(global::Com.Rendatix.Sdk.Common.Device.CountrySpec));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='CountrySpec']/method[@name='fromISO_3166_1_Alpha2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("fromISO_3166_1_Alpha2", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/CountrySpec;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.CountrySpec FromISO_3166_1_Alpha2(string code)
        {
            // The code is passed as-is, with no trimming or case change on this side; any
            // normalisation is up to the Java method.
            IntPtr native_code = JNIEnv.NewString(code);
            try
            {
                // A single argument slot for the one String parameter of the Java signature.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_code);
                // The method key joins the Java method name and its full JNI signature with a dot.
                // Both must match the Java declaration, otherwise the lookup fails.
                var __rm = _members.StaticMethods.InvokeObjectMethod("fromISO_3166_1_Alpha2.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/CountrySpec;", __args);
                // Wraps whatever constant the Java method returns, taking ownership of the local
                // result reference.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deleted in finally so the argument string is released whether the Java call
                // returns normally or throws.
                JNIEnv.DeleteLocalRef(native_code);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='CountrySpec']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/CountrySpec;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.CountrySpec ValueOf(string name)
        {
            // Same path as FromISO_3166_1_Alpha2, but the lookup is by the exact Java constant
            // name (for example "Europe"), not by country code.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                // Java's Enum.valueOf throws for a name that matches no constant. The exception
                // reaches the managed caller.
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/CountrySpec;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Releases the temporary Java string on both the success and the exception path.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='CountrySpec']/method[@name='values' and count(parameter)=0]"
        [global::Android.Runtime.Register("values", "()[Lcom/rendatix/sdk/common/device/CountrySpec;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.CountrySpec[] Values()
        {
            // Returns a fresh managed copy of the constants in Java declaration order on every
            // call, so callers may keep or change the array freely.
            return (global::Com.Rendatix.Sdk.Common.Device.CountrySpec[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/sdk/common/device/CountrySpec;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.CountrySpec));
        }

    }
}
