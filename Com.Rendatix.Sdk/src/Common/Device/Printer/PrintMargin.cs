/*
 * Maps the Java enum PrintMargin and its nested PrintableArea class into .NET over JNI. Managed
 * code can read the two constants, call valueOf and values, and ask a constant for the printable
 * area of a media size on a printer model. Every member goes through a shared _members table,
 * which finds Java fields and methods by name plus JNI type descriptor. GetPrintableArea is
 * abstract here, so PrintMarginInvoker gives the runtime a concrete type for wrapping Java
 * constants, and its override forwards the call to Java. Calls going the other way enter through
 * the static native callback, which finds the managed peer and calls the override.
 */
using Android.Runtime;
using Com.Rendatix.Sdk.Common.Device;
using Java.Interop;
using System;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintMargin", DoNotGenerateAcw = true)]
    public abstract partial class PrintMargin : global::Java.Lang.Enum
    {


        /// <summary>
        /// Cached delegate for the getPrintableArea callback; it stays null until the handler
        /// getter first runs and is reused after that.
        /// </summary>
        static Delegate? cb_getPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on GetPrintableArea names this method, so the runtime calls it to
        /// get the native entry point when it binds Java's getPrintableArea to managed code. The
        /// check and the assignment are not locked, so two first calls may each build a delegate;
        /// whichever is stored wraps the same static method.
        /// </summary>
        static Delegate GetGetPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_Handler()
        {
            // JNINativeWrapper wraps the static method so that a managed exception thrown inside
            // it becomes a Java exception instead of unwinding through native frames.
            if (cb_getPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_ == null)
                cb_getPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_L)n_GetPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_);
            return cb_getPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_;
        }

        /// <summary>
        /// Entry point that Java calls with raw JNI handles. The receiver and both arguments are
        /// looked up as managed wrappers with DoNotTransfer, because JNI owns these incoming
        /// references and they must not be released here.
        /// </summary>
        static IntPtr n_GetPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Rendatix.Sdk.Common.Device.MediaSize? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize>(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterModelType? p1 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterModelType>(native_p1, JniHandleOwnership.DoNotTransfer);
            // p0 and p1 are null when Java passes null, and the ! only silences the nullable
            // warning, so the override receives the null. The managed result goes back as a new
            // local reference that Java owns after the call.
            return JNIEnv.ToLocalJniHandle(__this.GetPrintableArea(p0!, p1!));
        }
#pragma warning restore 0169


        /// <summary>
        /// Reads the Java static field Borderless on every access instead of caching it, and wraps
        /// the returned local reference with TransferLocalRef so the new wrapper owns that
        /// reference and releases it later.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']/field[@name='Borderless']"
        [Register("Borderless")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin Borderless
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin>(_members.StaticFields.GetObjectValue("Borderless.Lcom/rendatix/sdk/common/device/printer/PrintMargin;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <summary>
        /// Uses the same per-access lookup as Borderless, for the Normal constant. The descriptor
        /// after the dot must match the Java field's type, or JNI cannot find the field and the
        /// getter throws.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Required for Android API elements with underscores in the name of fields and enum values")]
        // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']/field[@name='Normal']"
        [Register("Normal")]
        public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin Normal
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin>(_members.StaticFields.GetObjectValue("Normal.Lcom/rendatix/sdk/common/device/printer/PrintMargin;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// JNI handle of the Java PrintMargin class from the shared member table; it hides the
        /// inherited class_ref, so code in this assembly gets this class and not java.lang.Enum.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base class this type's member table, so inherited Java.Lang.Object operations
        /// resolve against PrintMargin.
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
        /// ThresholdClass and ThresholdType tell the binding base which Java class and managed type
        /// this wrapper was declared for; both read _members, so they always agree.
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
        /// The runtime calls this to wrap an existing Java object. transfer says whether the
        /// wrapper takes over the handle's reference or leaves it with the caller. No public
        /// constructor is bound, because Java enum constants cannot be created from outside the
        /// enum.
        /// </summary>
        protected PrintMargin(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Member table for the Java class path given here. It resolves field and method IDs from
        /// the name.descriptor strings used throughout this class, so a mistyped string fails when
        /// that member is first used, not at build time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintMargin", typeof(PrintMargin));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']/method[@name='getPrintableArea' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.device.MediaSize'] and parameter[2][@type='com.rendatix.sdk.common.device.printer.PrinterModelType']]"
        [Register("getPrintableArea", "(Lcom/rendatix/sdk/common/device/MediaSize;Lcom/rendatix/sdk/common/device/printer/PrinterModelType;)Lcom/rendatix/sdk/common/device/printer/PrintMargin$PrintableArea;", "GetGetPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_Handler")]
        public abstract global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin.PrintableArea? GetPrintableArea(global::Com.Rendatix.Sdk.Common.Device.MediaSize? p0, global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterModelType? p1);
        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintMargin;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin? ValueOf(string? name)
        {
            // The name is copied into a new Java string, and the finally block frees its local
            // reference whether or not the call throws. Java's valueOf matches names exactly and
            // case-sensitively: "Normal" returns a constant, while "normal" makes Java throw.
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                // One-slot argument array on the stack; it lasts only until this method returns,
                // which is long enough because the call completes inside the method.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintMargin;", __args);
                // The result handle is a local reference, and TransferLocalRef hands it to the
                // returned wrapper.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_name);
            }
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']/method[@name='values' and count(parameter)=0]"
        [Register("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintMargin;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin[]? Values()
        {
            // Java's values returns every constant in declaration order, currently Borderless and
            // Normal in whatever order Java declares them.
            const string __id = "values.()[Lcom/rendatix/sdk/common/device/printer/PrintMargin;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // GetArray fills a managed array from the Java array, and TransferLocalRef releases
            // the Java array's local reference once the copy is made.
            return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin[]?)JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin));
        }


        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1711:Identifiers should not have incorrect suffix", Justification = "Unfortunate that the Java Android API has \"Attribute\" methods.")]
        // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin$PrintableArea']"
        [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintMargin$PrintableArea", DoNotGenerateAcw = true)]
        public partial class PrintableArea : global::Java.Lang.Object
        {

            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin$PrintableArea']/field[@name='height']"
            [Register("height")]
            public double Height
            {
                // Height and Width read and write the Java object's double fields through JNI on
                // every access. Nothing is cached on the managed side, so a value set here is seen
                // by Java code at once, and the reverse also holds.
                get
                {
                    return _members.InstanceFields.GetDoubleValue("height.D", this);
                }
                // Stores the value in the Java field as given; no range check is made, so a
                // negative or NaN value is kept unchanged.
                set
                {
                    _members.InstanceFields.SetValue("height.D", this, value);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin$PrintableArea']/field[@name='width']"
            [Register("width")]
            public double Width
            {
                // Same field access as Height under the descriptor width.D, where D marks a Java
                // double.
                get
                {
                    return _members.InstanceFields.GetDoubleValue("width.D", this);
                }
                set
                {
                    _members.InstanceFields.SetValue("width.D", this, value);
                }
            }

            /// <summary>
            /// Handle to the nested Java class PrintMargin$PrintableArea; JNI names a nested class
            /// with $ between the outer and inner names.
            /// </summary>
            internal static new IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Points inherited member lookups at the nested class's own table rather than at
            /// PrintMargin's.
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
            /// Wraps an existing Java PrintableArea. No public constructor is bound, so instances
            /// reach managed code through calls such as GetPrintableArea.
            /// </summary>
            protected PrintableArea(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// The nested class needs its own member table; its fields must not be looked up
            /// through the outer PrintMargin table, which names a different Java class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintMargin$PrintableArea", typeof(PrintableArea));
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']"
    [global::Android.Runtime.Register("com/rendatix/sdk/common/device/printer/PrintMargin", DoNotGenerateAcw = true)]
    internal partial class PrintMarginInvoker : PrintMargin
    {
        /// <summary>
        /// PrintMargin is abstract, so the runtime needs this concrete subclass to wrap a Java
        /// PrintMargin constant. Its member table names the same Java class but reports
        /// PrintMarginInvoker as the managed type.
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
        /// Takes a handle to an existing Java constant; ownership follows transfer, as in the base
        /// constructor.
        /// </summary>
        public PrintMarginInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/device/printer/PrintMargin", typeof(PrintMarginInvoker));

        // Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintMargin']/method[@name='getPrintableArea' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.device.MediaSize'] and parameter[2][@type='com.rendatix.sdk.common.device.printer.PrinterModelType']]"
        [Register("getPrintableArea", "(Lcom/rendatix/sdk/common/device/MediaSize;Lcom/rendatix/sdk/common/device/printer/PrinterModelType;)Lcom/rendatix/sdk/common/device/printer/PrintMargin$PrintableArea;", "GetGetPrintableArea_Lcom_rendatix_sdk_common_device_MediaSize_Lcom_rendatix_sdk_common_device_printer_PrinterModelType_Handler")]
        public override unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin.PrintableArea? GetPrintableArea(global::Com.Rendatix.Sdk.Common.Device.MediaSize? p0, global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterModelType? p1)
        {
            // Forwards to Java's getPrintableArea. InvokeAbstractObjectMethod makes a virtual
            // call, so the Java constant's own implementation runs.
            const string __id = "getPrintableArea.(Lcom/rendatix/sdk/common/device/MediaSize;Lcom/rendatix/sdk/common/device/printer/PrinterModelType;)Lcom/rendatix/sdk/common/device/printer/PrintMargin$PrintableArea;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null argument crosses as a zero handle, which Java sees as null.
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                // A null Java result gives a null wrapper; otherwise the wrapper takes over the
                // returned local reference.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintMargin.PrintableArea>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // KeepAlive holds both argument wrappers until the Java call has returned, so they
                // cannot be finalized and release their handles while Java still uses them.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }
    }
}
