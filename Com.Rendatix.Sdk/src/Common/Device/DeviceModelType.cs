/*
 * Exposes the Java enum DeviceModelType to C# through JNI. Each static property fetches one Java
 * constant by its field name, and the other members call the Java class's own methods. Every call
 * goes through the single static _members table, which names the Java class and resolves fields
 * and methods on it, so the enum's values stay on the Java side and no state is kept here. Each
 * returned handle is passed to GetObject or GetArray with TransferLocalRef, so the wrapper code
 * takes over the JNI local reference. Two instance queries ask a constant whether printing or
 * scanning needs an extra check, and ValueOf and Values give name lookup and the full list.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Rendatix.Sdk.Common.Device
{
    /// <summary>
    /// DoNotGenerateAcw means the build emits no Java callable wrapper, because the Java class
    /// named here already exists. With the class sealed and its constructor internal, instances
    /// come from the binding runtime wrapping Java references, not from callers.
    /// </summary>
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/DeviceModelType", DoNotGenerateAcw = true)]
    public sealed class DeviceModelType : global::Java.Lang.Enum
    {
        /// <summary>
        /// The Register name is the Java field name, and it can differ in case from the C# property
        /// name. This property is Ads, but the Java constant is ADS, and ADS is the name ValueOf
        /// expects.
        /// </summary>
        [global::Android.Runtime.Register("ADS")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Ads
        {
            get
            {
                // The key string is the Java field name, a dot, then the field's JNI type
                // descriptor. This getter reads the static field on every access and does no
                // caching, and GetObject wraps the returned local reference and takes ownership of
                // it.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("ADS.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("ALLSF")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Allsf
        {
            get
            {
                // Same pattern as Ads; only the field name in the key changes. That name is
                // checked only at run time, when the field is looked up on the Java class, not at
                // compile time.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("ALLSF.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BCFB")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bcfb
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BCFB.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// BH9e3 keeps its Java casing in C#, unlike Bhl11 or Bhs13 below. C# names are therefore
        /// not a reliable guide to the Java names that ValueOf accepts.
        /// </summary>
        [global::Android.Runtime.Register("BH9e3")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType BH9e3
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BH9e3.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHL11")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bhl11
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHL11.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHL9")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bhl9
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHL9.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHM11")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bhm11
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHM11.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHM9")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bhm9
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHM9.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHS13")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bhs13
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHS13.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHS15")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Bhs15
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHS15.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// BHmini11 and BHmini11dash are separate Java constants. The suffix is part of the field
        /// name, so each needs its own property and key string.
        /// </summary>
        [global::Android.Runtime.Register("BHmini11")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType BHmini11
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHmini11.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHmini11dash")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType BHmini11dash
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHmini11dash.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHmini9")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType BHmini9
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHmini9.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHmini9e")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType BHmini9e
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHmini9e.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BHmini9e2")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType BHmini9e2
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BHmini9e2.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("BLFB")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Blfb
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("BLFB.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("Cobra")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Cobra
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("Cobra.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("DCLFB")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Dclfb
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("DCLFB.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("DL")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType Dl
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("DL.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("GeneralRendatixDevice")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType GeneralRendatixDevice
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("GeneralRendatixDevice.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("SuperLow4C")]
        public static global::Com.Rendatix.Sdk.Common.Device.DeviceModelType SuperLow4C
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(_members.StaticFields.GetObjectValue("SuperLow4C.Lcom/rendatix/sdk/common/device/DeviceModelType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Returns the raw JNI class reference that _members resolved. The reference stays owned by
        /// _members, and the caller only receives the handle.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands back the same static table for every instance, so base Java.Lang.Object code
        /// reaches the class and the method IDs that the instance methods below use.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the base class which Java class and which managed
        /// type this binding covers. Both come from _members, so they agree with class_ref.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// The runtime uses this constructor when it wraps a Java reference. The transfer argument
        /// says whether the new wrapper takes over a local or global reference or leaves it with
        /// the caller.
        /// </summary>
        internal DeviceModelType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The Java method is abstract, so each constant supplies its own body, and the call
        /// dispatches virtually on this instance: the answer depends on which constant it is. The
        /// signature "()Z" means no arguments and a boolean result.
        /// </summary>
        [global::Android.Runtime.Register("mustCheckDevicePrintFunctionAdditionally", "()Z", "")]
        public unsafe bool MustCheckDevicePrintFunctionAdditionally()
        {
            const string __id = "mustCheckDevicePrintFunctionAdditionally.()Z";
            // A null argument pointer stands for the empty argument list of the ()Z signature.
            return _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
        }

        /// <summary>
        /// Uses the same dispatch as the print query above, but for scanning. The two answers come
        /// from separate Java methods, so a constant can require one extra check without the other.
        /// </summary>
        [global::Android.Runtime.Register("mustCheckDeviceScanFunctionAdditionally", "()Z", "")]
        public unsafe bool MustCheckDeviceScanFunctionAdditionally()
        {
            const string __id = "mustCheckDeviceScanFunctionAdditionally.()Z";
            return _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
        }

        /// <summary>
        /// Looks up a constant by its exact Java name. For example, "ADS" returns the constant
        /// behind Ads, while "Ads" matches no Java constant, so the Java call fails and the failure
        /// surfaces as an exception in C#.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/DeviceModelType;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.DeviceModelType ValueOf(string name)
        {
            // NewString creates a Java string as a JNI local reference owned by this method, which
            // is why the finally block below must free it.
            var native_name = JNIEnv.NewString(name);
            try
            {
                // A single stack slot holds the one string argument. Using stackalloc avoids a
                // heap allocation and is why the method is unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/DeviceModelType;";
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // TransferLocalRef makes the wrapper take over the returned reference, so no other
                // code deletes it.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs both on success and when the Java call throws, so the string reference is
                // released on either path.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        /// <summary>
        /// Java's values() returns the constants in declaration order, in a fresh array on each
        /// call.
        /// </summary>
        [global::Android.Runtime.Register("values", "()[Lcom/rendatix/sdk/common/device/DeviceModelType;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.DeviceModelType[] Values()
        {
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/DeviceModelType;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // GetArray copies each element into a new managed DeviceModelType array and, because
            // of TransferLocalRef, releases the Java array reference. Changing the returned array
            // does not affect the Java enum.
            return (global::Com.Rendatix.Sdk.Common.Device.DeviceModelType[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.DeviceModelType));
        }

        /// <summary>
        /// Built once, when the type is first initialised. The path must match the Java class
        /// exactly, because every field key and method ID above is resolved against it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/DeviceModelType", typeof(DeviceModelType));
    }
}
