/*
 * Wraps the Java enum PrintOrientation for .NET, with a static property for each of its three
 * constants and the static valueOf and values methods. All lookups share the _members table, which
 * resolves Java members from name and descriptor strings. Returned Java references are handed to
 * managed wrappers with TransferLocalRef, so callers have no JNI references to free.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrientation']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintOrientation", DoNotGenerateAcw = true)]
    public sealed partial class PrintOrientation : global::Java.Lang.Enum
    {


        /// <summary>
        /// Reads the AutoRotation static field over JNI on each access; there is no managed-side
        /// caching.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrientation']/field[@name='AutoRotation']"
        [Register("AutoRotation")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation AutoRotation
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation>(_members.StaticFields.GetObjectValue("AutoRotation.Lcom/rendatix/sdk/common/device/printer/PrintOrientation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Landscape is fetched the same way, and its descriptor names PrintOrientation as the
        /// field type.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrientation']/field[@name='Landscape']"
        [Register("Landscape")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation Landscape
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation>(_members.StaticFields.GetObjectValue("Landscape.Lcom/rendatix/sdk/common/device/printer/PrintOrientation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Each getter is independent, so reading Portrait does not resolve or load the other
        /// constants' fields.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrientation']/field[@name='Portrait']"
        [Register("Portrait")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation Portrait
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation>(_members.StaticFields.GetObjectValue("Portrait.Lcom/rendatix/sdk/common/device/printer/PrintOrientation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Class handle for PrintOrientation taken from the member table, hiding the base class's
        /// class_ref.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Inherited Java.Lang.Object operations use this table so they resolve against
        /// PrintOrientation.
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
        /// ThresholdClass and ThresholdType read the same table, so the Java class and managed type
        /// they report always match.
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
        /// Runtime-only constructor for wrapping an existing Java constant; it is internal because
        /// the class is sealed and its constants come from Java.
        /// </summary>
        internal PrintOrientation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Every string identifier in this class is resolved against this table, so a wrong
        /// descriptor shows up as a failure on first use.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintOrientation", typeof(PrintOrientation));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrientation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintOrientation;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation? ValueOf(string? name)
        {
            // Makes a Java string from name; the finally block releases it even if valueOf throws.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                // Stack-allocated argument slot that holds the string handle for the single
                // parameter.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintOrientation;", __args);
                // "Landscape" returns the Landscape constant; an unknown or wrongly cased name
                // such as "landscape" makes Java throw.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_name);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintOrientation']/method[@name='values' and count(parameter)=0]"
        [Register("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintOrientation;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation[]? Values()
        {
            // values has no parameters, so the call passes null for the argument array.
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/printer/PrintOrientation;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // The result is a new managed array copied from Java's array of all constants in
            // declaration order.
            return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation[]?)JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.Printer.PrintOrientation));
        }


    }
}
