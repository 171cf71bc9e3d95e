/*
 * Exposes the Java enum PrintQuality to .NET through JNI, with a static property for each of its
 * four constants and the static valueOf and values methods. Each member finds its Java counterpart
 * through the shared _members table by name and descriptor. The results are wrapped so that the
 * managed object takes ownership of the returned local reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintQuality", DoNotGenerateAcw = true)]
    public sealed partial class PrintQuality : global::Java.Lang.Enum
    {


        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']/field[@name='Document']"
        [Register("Document")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality Document
        {
            // Reads the Document static field over JNI every time it is accessed.
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality>(_members.StaticFields.GetObjectValue("Document.Lcom/rendatix/sdk/common/device/printer/PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']/field[@name='Draft']"
        [Register("Draft")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality Draft
        {
            // Draft uses the same fresh lookup; keep the result in a local if it is used
            // repeatedly.
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality>(_members.StaticFields.GetObjectValue("Draft.Lcom/rendatix/sdk/common/device/printer/PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']/field[@name='Photographic']"
        [Register("Photographic")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality Photographic
        {
            // Distinct from PrintMediaType.Photographic; the two constants belong to different
            // Java enums and never compare equal.
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality>(_members.StaticFields.GetObjectValue("Photographic.Lcom/rendatix/sdk/common/device/printer/PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']/field[@name='WebPage']"
        [Register("WebPage")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality WebPage
        {
            // The descriptor after the dot must name PrintQuality, or the field lookup fails at
            // first access.
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality>(_members.StaticFields.GetObjectValue("WebPage.Lcom/rendatix/sdk/common/device/printer/PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// JNI class handle for PrintQuality, hiding the base class's class_ref.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Inherited Java.Lang.Object members resolve through this table rather than through
        /// java.lang.Enum's.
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
        /// ThresholdClass and ThresholdType come from one table, so they always describe the same
        /// Java class and managed type.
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
        /// Internal wrapping constructor; with the class sealed, constants come only from the Java
        /// side.
        /// </summary>
        internal PrintQuality(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Member table for PrintQuality; the descriptor strings below are checked against it at
        /// first use.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintQuality", typeof(PrintQuality));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintQuality;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality? ValueOf(string? name)
        {
            // The name becomes a Java string whose local reference the finally block frees
            // whatever the outcome.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                // Java's valueOf matches case-sensitively: "Draft" returns the constant, while
                // "draft" makes Java throw.
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintQuality;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deleting the argument string here keeps each call from leaving a JNI local
                // reference behind.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintQuality']/method[@name='values' and count(parameter)=0]"
        [Register("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintQuality;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality[]? Values()
        {
            // values takes no arguments, so null is passed as the argument array.
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/printer/PrintQuality;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // Copies all the constants into a new managed array in Java's declaration order and
            // releases the Java array's reference.
            return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality[]?)JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.Printer.PrintQuality));
        }


    }
}
