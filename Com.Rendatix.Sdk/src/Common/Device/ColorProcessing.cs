/*
 * Exposes a Java enum of colour processing modes to managed code as a sealed wrapper over
 * Java.Lang.Enum. Each static constant property reads the matching static field of the Java class
 * through the shared _members table, so every read crosses JNI and returns a managed peer for the
 * Java constant. ValueOf and Values call the Java enum's own static methods through the same
 * table. The peer-member and threshold overrides let the binding runtime resolve this type. There
 * is no public constructor; wrappers are only built around existing Java references through the
 * internal handle constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='ColorProcessing']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/ColorProcessing", DoNotGenerateAcw = true)]
    public sealed class ColorProcessing : global::Java.Lang.Enum
    {


        [global::Android.Runtime.Register("BlackAndWhite")]
        public static global::Com.Rendatix.Sdk.Common.Device.ColorProcessing BlackAndWhite
        {
            get
            {
                // The field key is the Java field name and its type descriptor joined by a dot.
                // TransferLocalRef hands the local reference returned by the field read to the
                // wrapper, which releases it, so repeated reads do not accumulate references.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.ColorProcessing>(_members.StaticFields.GetObjectValue("BlackAndWhite.Lcom/rendatix/sdk/common/device/ColorProcessing;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("FullColor")]
        public static global::Com.Rendatix.Sdk.Common.Device.ColorProcessing FullColor
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.ColorProcessing>(_members.StaticFields.GetObjectValue("FullColor.Lcom/rendatix/sdk/common/device/ColorProcessing;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        [global::Android.Runtime.Register("Grayscale")]
        public static global::Com.Rendatix.Sdk.Common.Device.ColorProcessing Grayscale
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.ColorProcessing>(_members.StaticFields.GetObjectValue("Grayscale.Lcom/rendatix/sdk/common/device/ColorProcessing;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Hides the inherited class_ref with the JNI class handle taken from this type's own
        /// _members, so lookups made through this type use this Java class and not
        /// Java.Lang.Enum's.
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

        internal ColorProcessing(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The single lookup table for the Java class, keyed by its JNI name. Every property and
        /// method above and below goes through it, and the static initializer runs before any of
        /// them is first used.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/ColorProcessing", typeof(global::Com.Rendatix.Sdk.Common.Device.ColorProcessing));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='ColorProcessing']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/ColorProcessing;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.ColorProcessing ValueOf(string name)
        {
            // Converts the managed name into a new Java string local reference that must be
            // deleted after the call, which the finally block does.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                // One stack slot, matching the single String parameter in the JNI signature used
                // on the next lines.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                // Java's Enum.valueOf matches constant names exactly and case-sensitively, and
                // throws for a name with no matching constant. That exception comes out of this
                // call, so callers passing untrusted text should expect it.
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/ColorProcessing;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.ColorProcessing>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs even when valueOf throws, so repeated failed lookups do not leave Java
                // string references behind.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='ColorProcessing']/method[@name='values' and count(parameter)=0]"
        [global::Android.Runtime.Register("values", "()[Lcom/rendatix/sdk/common/device/ColorProcessing;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.ColorProcessing[] Values()
        {
            // Java's values() returns a new array in declaration order on each call. GetArray
            // copies its elements into a managed array of this type and releases the Java array
            // reference, so changing the returned array has no effect on later calls.
            return (global::Com.Rendatix.Sdk.Common.Device.ColorProcessing[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/sdk/common/device/ColorProcessing;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.ColorProcessing));
        }

    }
}
