/*
 * Exposes a Java scan-image object to C# through JNI, where each property reads or writes one Java
 * instance field directly by its name and JNI type signature through the class's static _members
 * table, so no value is cached on the managed side. Object-typed fields are marshalled by turning
 * a returned local reference into a managed peer on read, or by creating a temporary local
 * reference that is deleted after the write. The nested ImageCornerInfo uses the same pattern for
 * eight integer corner coordinates. The listener is bridged both ways: IScanImageListenerInvoker
 * lets C# call a Java listener, while IScanImageListenerImplementor is a Java-visible listener
 * that turns each onScanImageRead callback into a ScanImageEventArgs event raised with a stored
 * sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan
{
    /// <summary>
    /// Register ties this managed type to the named Java class; DoNotGenerateAcw=true means no Java
    /// wrapper class is produced for it, because the Java class is expected to exist already.
    /// </summary>
    [global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/ScanImage", DoNotGenerateAcw=true)]
    public class ScanImage : global::Java.Lang.Object
    {

        [global::Android.Runtime.Register ("CornerInfo")]
        public global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.ImageCornerInfo CornerInfo {
            // GetObjectValue yields a local reference, and GetObject with TransferLocalRef hands
            // it to the runtime to release, so this getter has no DeleteLocalRef; a null Java
            // field gives a zero handle and a null result.
            get {
                // The field id is the Java field name, a dot, then its JNI signature; "L...;"
                // marks an object type and "$" separates a nested class from its outer class.
                const string __id = "CornerInfo.Lcom/rendatix/sdk/common/socket/scan/ScanImage$ImageCornerInfo;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.ImageCornerInfo> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "CornerInfo.Lcom/rendatix/sdk/common/socket/scan/ScanImage$ImageCornerInfo;";
                // ToLocalJniHandle makes a fresh local reference (zero for null) that this code
                // owns; the finally deletes it even if SetValue throws, so repeated writes do not
                // fill the local reference table of the current native frame.
                var native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        [global::Android.Runtime.Register ("Data")]
        public global::System.Collections.Generic.IList<byte> Data {
            get {
                // "[B" is the JNI signature of a Java byte array.
                const string __id = "Data.[B";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                // The array's local reference is converted to an IList<byte> and ownership is
                // handed over, so it needs no separate release.
                return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "Data.[B";
                // Builds a Java byte array reference from the managed list; like the object
                // setters, it is released in the finally after the field is written.
                var native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        [global::Android.Runtime.Register ("Format")]
        public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat Format {
            get {
                // The field's type is a class nested in ScanCommandParameters, so its signature
                // spells out that outer class before "$".
                const string __id = "Format.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "Format.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;";
                var native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Primitive fields are read and written by value through typed calls, so there are no
        /// references to create or delete.
        /// </summary>
        [global::Android.Runtime.Register ("Height")]
        public int Height {
            get {
                // "I" is the JNI signature for a Java int.
                const string __id = "Height.I";
                return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "Height.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        [global::Android.Runtime.Register ("LineCount")]
        public int LineCount {
            get {
                const string __id = "LineCount.I";
                return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "LineCount.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        [global::Android.Runtime.Register ("PageIndex")]
        public int PageIndex {
            get {
                const string __id = "PageIndex.I";
                return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "PageIndex.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// "Z" is the JNI signature for a Java boolean.
        /// </summary>
        [global::Android.Runtime.Register ("ReverseOrder")]
        public bool ReverseOrder {
            get {
                const string __id = "ReverseOrder.Z";
                return _members.InstanceFields.GetBooleanValue (__id, this);
            }
            set {
                const string __id = "ReverseOrder.Z";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        [global::Android.Runtime.Register ("Stride")]
        public int Stride {
            get {
                const string __id = "Stride.I";
                return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "Stride.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// Width, Height, Stride, LineCount and Data are independent fields; nothing here checks
        /// that they agree with each other, such as the array length against the other values.
        /// </summary>
        [global::Android.Runtime.Register ("Width")]
        public int Width {
            get {
                const string __id = "Width.I";
                return _members.InstanceFields.GetInt32Value (__id, this);
            }
            set {
                const string __id = "Width.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// The Java field here starts in lower case unlike the others, and the id string must match
        /// the Java name exactly, so the managed property name cannot be reused for it.
        /// </summary>
        [global::Android.Runtime.Register ("documentSize")]
        public global::Com.Rendatix.Sdk.Common.Device.MediaSize DocumentSize {
            get {
                const string __id = "documentSize.Lcom/rendatix/sdk/common/device/MediaSize;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "documentSize.Lcom/rendatix/sdk/common/device/MediaSize;";
                var native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Hands out the JNI handle of this Java class as resolved by _members; "new" hides the
        /// member of the same name in the base type.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists; transfer says whether the
        /// wrapper takes over the given reference.
        /// </summary>
        protected ScanImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Created once per class and shared by every instance; it resolves and caches field and
        /// method IDs keyed by the id strings used in the accessors.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/ScanImage", typeof (ScanImage));


        /// <summary>
        /// Creates a new Java object through its no-argument constructor, signature "()V".
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe ScanImage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When the base constructor already attached a Java object, as when a managed subclass
            // is being built for an existing Java instance, a second object must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass get its own Java class; the handle is set
            // before FinishCreateInstance so that call can reach the Java object through this
            // peer.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <summary>
        /// Holds eight integer fields for the image corners, each with an X and a Y, read and
        /// written through JNI like the outer class; no ordering or range between them is enforced
        /// here.
        /// </summary>
        [global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/ScanImage$ImageCornerInfo", DoNotGenerateAcw=true)]
        public class ImageCornerInfo : global::Java.Lang.Object
        {

            /// <summary>
            /// Each corner accessor passes this nested object, not the outer ScanImage, so the
            /// values come from the instance held in CornerInfo.
            /// </summary>
            [global::Android.Runtime.Register ("LeftBottomX")]
            public int LeftBottomX {
                get {
                    const string __id = "LeftBottomX.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "LeftBottomX.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("LeftBottomY")]
            public int LeftBottomY {
                get {
                    const string __id = "LeftBottomY.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "LeftBottomY.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("LeftTopX")]
            public int LeftTopX {
                get {
                    const string __id = "LeftTopX.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "LeftTopX.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("LeftTopY")]
            public int LeftTopY {
                get {
                    const string __id = "LeftTopY.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "LeftTopY.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("RightBottomX")]
            public int RightBottomX {
                get {
                    const string __id = "RightBottomX.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "RightBottomX.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("RightBottomY")]
            public int RightBottomY {
                get {
                    const string __id = "RightBottomY.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "RightBottomY.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("RightTopX")]
            public int RightTopX {
                get {
                    const string __id = "RightTopX.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "RightTopX.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            [global::Android.Runtime.Register ("RightTopY")]
            public int RightTopY {
                get {
                    const string __id = "RightTopY.I";
                    return _members.InstanceFields.GetInt32Value (__id, this);
                }
                set {
                    const string __id = "RightTopY.I";
                    _members.InstanceFields.SetValue (__id, this, value);
                }
            }

            /// <summary>
            /// The Java class handle for the nested class, which resolves separately from
            /// ScanImage's.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            protected ImageCornerInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// A separate table from the outer class's, keyed to the "$ImageCornerInfo" class name,
            /// so field IDs are looked up on the nested class.
            /// </summary>
            static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/ScanImage$ImageCornerInfo", typeof (ImageCornerInfo));


            /// <summary>
            /// Same creation pattern as the outer constructor: skip when a handle is already
            /// present, otherwise allocate, bind, and finish construction.
            /// </summary>
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            public unsafe ImageCornerInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }

        }

        /// <summary>
        /// Wraps a Java object that implements the listener interface so managed code can call it;
        /// the Register name is the interface's Java name.
        /// </summary>
        [global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/ScanImage$ScanImageListener", DoNotGenerateAcw=true)]
        internal class IScanImageListenerInvoker : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener {

            static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/ScanImage$ScanImageListener", typeof (IScanImageListenerInvoker));

            /// <summary>
            /// Returns the managed peer for a Java handle, typed as the listener interface.
            /// </summary>
            public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor takes the handle, so a Java object that does not
            /// implement the interface is rejected with an InvalidCastException naming its actual
            /// Java class.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.rendatix.sdk.common.socket.scan.ScanImage.ScanImageListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the global class reference taken in the constructor and zeroes it, so a
            /// second Dispose does not delete the same reference twice, then lets the base release
            /// the object.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// The Java interface class, used only by Validate for the instance-of check.
            /// </summary>
            static new IntPtr java_class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                // Unlike the other types, this reports the runtime class of the wrapped object,
                // not the interface class.
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's own Java class, used for method ID lookups
            /// and released in Dispose.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// GetObjectClass returns a local reference that lasts only for the current native
            /// frame, so it is promoted to a global reference for later calls and the local one is
            /// deleted right away.
            /// </summary>
            public IScanImageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                var type = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (type);
                JNIEnv.DeleteLocalRef (type);
            }

            /// <summary>
            /// Holds the native callback delegate once created, so every registration reuses the
            /// same delegate.
            /// </summary>
            static Delegate? cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_;
#pragma warning disable 0169
            static Delegate GetOnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_Handler ()
            {
                if (cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ == null)
                    cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_);
                return cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_;
            }

            /// <summary>
            /// Entry point Java calls for onScanImageRead: the Java "this" and argument are looked
            /// up as managed peers with DoNotTransfer, since those references belong to the JNI
            /// call, and the call is then passed to the managed implementation.
            /// </summary>
            static void n_OnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage? p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.OnScanImageRead (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID cached per invoker instance; it is looked up by name and signature against
            /// class_ref on the first call, so later calls skip the lookup.
            /// </summary>
            IntPtr id_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_;
            public unsafe void OnScanImageRead (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage? p0)
            {
                if (id_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ == IntPtr.Zero)
                    id_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ = JNIEnv.GetMethodID (class_ref, "onScanImageRead", "(Lcom/rendatix/sdk/common/socket/scan/ScanImage;)V");
                // One stack-allocated JValue holds the single argument for the lifetime of the
                // call; CallVoidMethod then dispatches virtually on the wrapped Java object.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod  (Handle, id_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_, __args);
            }

        }

        /// <summary>
        /// Carries the ScanImage passed to a listener callback to managed event handlers.
        /// </summary>
        public class ScanImageEventArgs : global::System.EventArgs {

            /// <summary>
            /// Set once in the constructor and exposed read-only through P0.
            /// </summary>
            global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage p0;

            public ScanImageEventArgs (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage p0)
            {
                this.p0 = p0;
            }

            public global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage P0 {
                get { return p0; }
            }
        }

        /// <summary>
        /// A Java-visible listener whose Java class name is given here; it forwards each callback
        /// to a managed EventHandler.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/rendatix/sdk/common/socket/scan/ScanImage_ScanImageListenerImplementor")]
        internal sealed class IScanImageListenerImplementor : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener {
            /// <summary>
            /// The object passed as sender to every handler this implementor raises.
            /// </summary>
            object sender;

            /// <summary>
            /// Multicast handler raised on each callback; when it is null the callback does
            /// nothing.
            /// </summary>
            public EventHandler<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.ScanImageEventArgs>? Handler;

            /// <summary>
            /// The base initializer creates the Java object; FinishCreateInstance then runs its
            /// Java constructor once the handle is bound to this peer.
            /// </summary>
            public IScanImageListenerImplementor (object sender)
                : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/common/socket/scan/ScanImage_ScanImageListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            public void OnScanImageRead (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage p0)
            {
                // Copying Handler to a local first means a handler removed after the null check
                // still cannot turn the call into a null invocation.
                var __h = Handler;
                if (__h != null)
                    __h (sender, new global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.ScanImageEventArgs (p0));
            }
            /// <summary>
            /// Reports whether no handler is subscribed, so a caller can tell when the listener has
            /// nothing left to forward.
            /// </summary>
            internal static bool __IsEmpty (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListenerImplementor value)
            {
                return value.Handler == null;
            }
        }


        /// <summary>
        /// The third Register argument names IScanImageListenerInvoker as the type used to wrap
        /// Java objects that implement this interface.
        /// </summary>
        [global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/ScanImage$ScanImageListener", "", "Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage/IScanImageListenerInvoker")]
        public interface IScanImageListener : IJavaObject, IJavaPeerable {
            /// <summary>
            /// The connector string names the handler getter, its containing type and assembly,
            /// which the runtime uses to bind Java's onScanImageRead to n_OnScanImageRead.
            /// </summary>
            [global::Android.Runtime.Register ("onScanImageRead", "(Lcom/rendatix/sdk/common/socket/scan/ScanImage;)V", "GetOnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_Handler:Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage/IScanImageListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
            void OnScanImageRead (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage p0);
        }
    }
}
