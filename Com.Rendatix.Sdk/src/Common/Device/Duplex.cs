/*
 * Exposes the three constants of the Java enum Duplex to C# by reading Java static fields through
 * the shared _members table. Name lookup and listing are forwarded to the Java class's static
 * methods. Each JNI local reference that comes back is handed to the wrapper code, which takes
 * ownership of it.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Rendatix.Sdk.Common.Device
{
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/Duplex", DoNotGenerateAcw = true)]
    public sealed class Duplex : global::Java.Lang.Enum
    {
        /// <summary>
        /// Here the Java field names match the C# property names exactly. ValueOf("FlipOnLongEdge")
        /// therefore returns the same constant as this property.
        /// </summary>
        [global::Android.Runtime.Register("FlipOnLongEdge")]
        public static global::Com.Rendatix.Sdk.Common.Device.Duplex FlipOnLongEdge
        {
            get
            {
                // Reads the static field again on each access instead of caching the wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Duplex>(_members.StaticFields.GetObjectValue("FlipOnLongEdge.Lcom/rendatix/sdk/common/device/Duplex;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("FlipOnShortEdge")]
        public static global::Com.Rendatix.Sdk.Common.Device.Duplex FlipOnShortEdge
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Duplex>(_members.StaticFields.GetObjectValue("FlipOnShortEdge.Lcom/rendatix/sdk/common/device/Duplex;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("Simplex")]
        public static global::Com.Rendatix.Sdk.Common.Device.Duplex Simplex
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Duplex>(_members.StaticFields.GetObjectValue("Simplex.Lcom/rendatix/sdk/common/device/Duplex;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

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
        /// Called only by the binding runtime when it wraps a Java Duplex reference; transfer
        /// decides who owns that reference afterwards.
        /// </summary>
        internal Duplex(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Matching is by exact, case-sensitive Java name. "Simplex" finds its constant, but
        /// "simplex" matches nothing and the Java call fails.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/Duplex;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Duplex ValueOf(string name)
        {
            var native_name = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/Duplex;";
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Duplex>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Frees the Java string built for the argument, whether or not valueOf threw.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        [global::Android.Runtime.Register("values", "()[Lcom/rendatix/sdk/common/device/Duplex;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Duplex[] Values()
        {
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/Duplex;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // Copies the Java array into a new managed Duplex array of three elements in Java
            // declaration order, then releases the Java array reference.
            return (global::Com.Rendatix.Sdk.Common.Device.Duplex[]) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.Duplex));
        }

        /// <summary>
        /// The same one-table-per-type pattern as the other enums. The class path must match the
        /// Java class, or every field and method lookup above fails.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/Duplex", typeof(Duplex));
    }
}
