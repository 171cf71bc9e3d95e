/*
 * Exposes the Java enum HorizontalAlignment to C#. It offers four constants read from Java static
 * fields, conversion to and from an int code, and the usual name lookup and listing. The int
 * mapping lives entirely in Java: FromValue passes a code to a Java static method, and ToValue
 * asks a constant for its code, so whether a round trip gives back the same constant is decided by
 * the Java implementation. Every call resolves through the single static _members table.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Rendatix.Sdk.Common.Device
{
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/HorizontalAlignment", DoNotGenerateAcw = true)]
    public sealed class HorizontalAlignment : global::Java.Lang.Enum
    {
        /// <summary>
        /// The Java name is CENTER in capitals, so ValueOf needs "CENTER", not "Center".
        /// </summary>
        [global::Android.Runtime.Register("CENTER")]
        public static global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment Center
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment>(_members.StaticFields.GetObjectValue("CENTER.Lcom/rendatix/sdk/common/device/HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("LEFT")]
        public static global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment Left
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment>(_members.StaticFields.GetObjectValue("LEFT.Lcom/rendatix/sdk/common/device/HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("RIGHT")]
        public static global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment Right
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment>(_members.StaticFields.GetObjectValue("RIGHT.Lcom/rendatix/sdk/common/device/HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// UNDEFINED is a constant of its own and is distinct from a null reference.
        /// </summary>
        [global::Android.Runtime.Register("UNDEFINED")]
        public static global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment Undefined
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment>(_members.StaticFields.GetObjectValue("UNDEFINED.Lcom/rendatix/sdk/common/device/HorizontalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The JNI class handle stays owned by _members, and callers only read it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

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
        /// The binding runtime uses this constructor to wrap a Java reference; transfer says
        /// whether the wrapper takes that reference over.
        /// </summary>
        internal HorizontalAlignment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Passes the int straight to the Java fromValue method, where "(I)" means one int
        /// argument. Which codes map to which constant, and what happens for a code with no match,
        /// are decided in Java.
        /// </summary>
        [global::Android.Runtime.Register("fromValue", "(I)Lcom/rendatix/sdk/common/device/HorizontalAlignment;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment FromValue(int v)
        {
            // One stack slot holds the int argument, so no heap allocation is made.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(v);
            const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            // TransferLocalRef gives the returned reference to the wrapper, which then owns it.
            return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// The Java method is abstract, so the call dispatches to this constant's own body. "()I"
        /// means no arguments and an int result.
        /// </summary>
        [global::Android.Runtime.Register("toValue", "()I", "")]
        public unsafe int ToValue()
        {
            const string __id = "toValue.()I";
            return _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
        }

        /// <summary>
        /// Looks up a constant by its exact Java name. For example, "LEFT" returns the same
        /// constant as Left, while "Left" matches no constant and the Java call fails.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/HorizontalAlignment;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment ValueOf(string name)
        {
            var native_name = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Releases the argument string on both the success path and the exception path.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        [global::Android.Runtime.Register("values", "()[Lcom/rendatix/sdk/common/device/HorizontalAlignment;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment[] Values()
        {
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // Copies the four constants into a new managed array in Java declaration order and
            // releases the Java array reference. Changing the returned array does not touch the
            // Java enum.
            return (global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment));
        }

        /// <summary>
        /// Created once, at type initialisation. Every field key and method signature above is
        /// resolved against this Java class path.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/HorizontalAlignment", typeof(HorizontalAlignment));
    }
}
