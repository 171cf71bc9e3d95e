/*
 * Exposes the Java enum PrintMediaType to .NET through JNI, with six static properties, one for
 * each constant, plus valueOf and values. Each property and method finds its Java member by name
 * and type descriptor in the shared _members table. It then wraps the resulting local reference in
 * a managed object. The class is sealed and its constructor internal, so code outside this
 * assembly gets instances only from the Java side.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintMediaType", DoNotGenerateAcw = true)]
    public sealed partial class PrintMediaType : global::Java.Lang.Enum
    {


        /// <summary>
        /// Each constant getter reads its static field again on every call. A caller that needs the
        /// value in a loop can keep it in a local to avoid repeated JNI lookups. The text after the
        /// dot is the JNI descriptor of the field's type.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/field[@name='InkjetPaper']"
        [Register("InkjetPaper")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType InkjetPaper
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(_members.StaticFields.GetObjectValue("InkjetPaper.Lcom/rendatix/sdk/common/device/printer/PrintMediaType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// This constant belongs to a different Java enum than PrintQuality.Photographic, so the
        /// two never compare equal even though the names match.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/field[@name='Photographic']"
        [Register("Photographic")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType Photographic
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(_members.StaticFields.GetObjectValue("Photographic.Lcom/rendatix/sdk/common/device/printer/PrintMediaType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Same per-call static field read as the other constants, here for Plain.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/field[@name='Plain']"
        [Register("Plain")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType Plain
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(_members.StaticFields.GetObjectValue("Plain.Lcom/rendatix/sdk/common/device/printer/PrintMediaType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Field names are case-sensitive and must match the Java constant exactly, for example
        /// RecycledPaper and not recycledPaper, or the field lookup throws.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/field[@name='RecycledPaper']"
        [Register("RecycledPaper")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType RecycledPaper
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(_members.StaticFields.GetObjectValue("RecycledPaper.Lcom/rendatix/sdk/common/device/printer/PrintMediaType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Reads ThinPaper the same way; the returned wrapper owns the field's local reference.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/field[@name='ThinPaper']"
        [Register("ThinPaper")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType ThinPaper
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(_members.StaticFields.GetObjectValue("ThinPaper.Lcom/rendatix/sdk/common/device/printer/PrintMediaType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// TransferLocalRef hands the field's local reference to the new wrapper, which releases it
        /// itself, so this getter needs no DeleteLocalRef.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/field[@name='Transparency']"
        [Register("Transparency")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType Transparency
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(_members.StaticFields.GetObjectValue("Transparency.Lcom/rendatix/sdk/common/device/printer/PrintMediaType;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// JNI class handle for PrintMediaType, resolved through the member table; it hides the
        /// inherited class_ref so it names this Java class.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives inherited Java.Lang.Object members this class's table instead of the one for
        /// java.lang.Enum.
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
        /// Threshold class and type both come from _members, so they always describe the same Java
        /// class and managed type pair.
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
        /// Internal, with the class sealed, so code outside this assembly cannot wrap a raw handle
        /// as a PrintMediaType directly; transfer decides who owns the reference.
        /// </summary>
        internal PrintMediaType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Member table keyed by the Java class path; each name.descriptor string below is resolved
        /// against it at first use.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintMediaType", typeof(PrintMediaType));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintMediaType;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType? ValueOf(string? name)
        {
            // The Java string made from name is local to this call, and the finally block deletes
            // its reference even if valueOf throws.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                // Single stack slot carrying the Java string handle as valueOf's only argument.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintMediaType;", __args);
                // For a name such as "Plain" this returns the Plain constant; a name that matches
                // no constant makes Java's valueOf throw, and the exception surfaces in managed
                // code.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Frees the argument string on both the success path and the exception path.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMediaType']/method[@name='values' and count(parameter)=0]"
        [Register("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintMediaType;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType[]? Values()
        {
            // values takes no arguments, so null is passed in place of an argument array.
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/printer/PrintMediaType;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // The Java array is copied into a new managed array of PrintMediaType. Changing that
            // managed array has no effect on Java's enum.
            return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType[]?)JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMediaType));
        }


    }
}
