/*
 * Lets C# code call a Java object that implements the socket interface, and lets Java call a
 * managed ISocket implementation. Calls from C# go through ISocketInvoker: each member looks up
 * its Java method ID once against the class reference taken in the constructor, packs its
 * arguments into JValue slots and calls through JNIEnv. Calls from Java run the other way: the
 * Register attribute on each interface member names a static handler getter, which builds and
 * caches a delegate to an n_ method that finds the managed ISocket for the Java object and
 * forwards the call. Byte arrays are copied across the boundary and copied back afterwards, so
 * changes to a buffer reach the caller's side. class_ref is held from construction until Dispose,
 * and every method lookup resolves against it.
 */
using Android.Runtime;
using Java.IO;
using Java.Interop;
using Java.Lang;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Rendatix.Sdk.Common.Socket
{
	/// <summary>
	/// Binds this invoker to the Java interface name; DoNotGenerateAcw means no Java callable
	/// wrapper is produced for this type.
	/// </summary>
	[Register("com/rendatix/sdk/common/socket/ISocket", DoNotGenerateAcw = true)]
    internal class ISocketInvoker : Java.Lang.Object, ISocket
    {
        /// <summary>
        /// Peer metadata for the Java interface type, keyed by its JNI name; java_class_ref reads
        /// the interface class handle from it, and only Validate uses that handle.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/socket/ISocket", typeof(ISocketInvoker));

        /// <summary>
        /// Global reference to the runtime class of the wrapped object rather than the interface,
        /// so method IDs resolve against the actual implementing class; it is created in the
        /// constructor and released in Dispose.
        /// </summary>
        private IntPtr class_ref;

        private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            // The base Java.Lang.Object uses this class to resolve its own calls, so they go to
            // the object's concrete class.
            get { return class_ref; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Returns the existing managed peer for the handle, or wraps it; transfer says whether the
        /// caller's JNI reference is taken over or only borrowed.
        /// </summary>
        public static new ISocket? GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<ISocket>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the base(...) argument, so a handle of the wrong Java type is rejected
        /// before any peer is built; the exception names the object's actual Java class.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance(handle)}' to type 'com.rendatix.sdk.common.socket.ISocket'.");
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the class reference before the base class disposes the object handle;
            // setting it to zero keeps a second Dispose from deleting the same global reference
            // twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public ISocketInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference that is only valid in the current JNI
            // frame, so it is promoted to a global one and the local one is deleted at once to
            // keep the local reference table from filling.
            IntPtr jclass = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(jclass);
            JNIEnv.DeleteLocalRef(jclass);
        }

        /// <summary>
        /// Cached delegate for Java-to-managed calls, built on first request; the static field
        /// keeps one delegate alive for as long as Java may call through it.
        /// </summary>
        static Delegate? cb_getConnectionType;
#pragma warning disable 0169
        static Delegate GetGetConnectionTypeHandler()
        {
            if (cb_getConnectionType == null)
                cb_getConnectionType = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetConnectionType);
            return cb_getConnectionType;
        }

        static IntPtr n_GetConnectionType(IntPtr jnienv, IntPtr native__this)
        {
            // Java still owns native__this, so DoNotTransfer leaves that reference alone; the
            // managed result is turned into a new local reference that Java receives.
            return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ConnectionType);
        }
#pragma warning restore 0169

        IntPtr id_getConnectionType;
        public unsafe SocketConnectionType ConnectionType
        {
            get {
                // Method IDs are cached per instance and zero means not yet looked up; the
                // signature string must match the Java declaration exactly for GetMethodID to find
                // it.
                if (id_getConnectionType == IntPtr.Zero)
                    id_getConnectionType = JNIEnv.GetMethodID(class_ref, "getConnectionType", "()Lcom/rendatix/sdk/common/socket/ISocket$ConnectionType;");
                // TransferLocalRef hands the returned local reference to the managed wrapper,
                // which becomes responsible for releasing it.
                return global::Java.Lang.Object.GetObject<SocketConnectionType> (JNIEnv.CallObjectMethod(Handle, id_getConnectionType), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate? cb_cancel;
#pragma warning disable 0169
        static Delegate GetCancelHandler()
        {
            if (cb_cancel == null)
                cb_cancel = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_Cancel);
            return cb_cancel;
        }

        static void n_Cancel(IntPtr jnienv, IntPtr native__this)
        {
            global::Java.Lang.Object.GetObject<ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Cancel();
        }
#pragma warning restore 0169

        IntPtr id_cancel;
        public unsafe void Cancel()
        {
            if (id_cancel == IntPtr.Zero)
                id_cancel = JNIEnv.GetMethodID(class_ref, "cancel", "()V");
            JNIEnv.CallVoidMethod(Handle, id_cancel);
        }

        static Delegate? cb_close;
#pragma warning disable 0169
        static Delegate GetCloseHandler()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_Close);
            return cb_close;
        }

        static void n_Close(IntPtr jnienv, IntPtr native__this)
        {
            global::Java.Lang.Object.GetObject<ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Close();
        }
#pragma warning restore 0169

        IntPtr id_close;
        public unsafe void Close()
        {
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID(class_ref, "close", "()V");
            JNIEnv.CallVoidMethod(Handle, id_close);
        }

        static Delegate? cb_connect_II;
#pragma warning disable 0169
        static Delegate GetConnect_IIHandler()
        {
            if (cb_connect_II == null)
                cb_connect_II = JNINativeWrapper.CreateDelegate((_JniMarshal_PPII_Z)n_Connect_II);
            return cb_connect_II;
        }

        /// <summary>
        /// Both ints reach the managed Connect unchanged, and its bool goes back to Java as the
        /// method's boolean result.
        /// </summary>
        static bool n_Connect_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            return global::Java.Lang.Object.GetObject<ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Connect(p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_connect_II;
        public unsafe bool Connect(int p0, int p1)
        {
            if (id_connect_II == IntPtr.Zero)
                id_connect_II = JNIEnv.GetMethodID(class_ref, "connect", "(II)Z");
            // Arguments are laid out on the stack in declaration order, p0 first and then p1, to
            // match the (II) signature.
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            return JNIEnv.CallBooleanMethod(Handle, id_connect_II, __args);
        }

        static Delegate? cb_read_arrayBII;
#pragma warning disable 0169
        static Delegate GetRead_arrayBIIHandler()
        {
            if (cb_read_arrayBII == null)
                cb_read_arrayBII = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLII_I)n_Read_arrayBII);
            return cb_read_arrayBII;
        }

        /// <summary>
        /// Java passes its own byte array; GetArray makes a managed copy, and after Read has worked
        /// on it CopyArray writes the copy back, so the Java caller sees whatever bytes the managed
        /// Read stored. When the array is null, nothing is copied back.
        /// </summary>
        static int n_Read_arrayBII(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            global::Com.Rendatix.Sdk.Common.Socket.ISocket __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?)JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
            int __ret = __this.Read(p0, p1, p2);
            if (p0 != null)
                JNIEnv.CopyArray(p0, native_p0);
            return __ret;
        }
#pragma warning restore 0169

        IntPtr id_read_arrayBII;
        public unsafe int Read(byte[]? p0, int p1, int p2)
        {
            if (id_read_arrayBII == IntPtr.Zero)
                id_read_arrayBII = JNIEnv.GetMethodID(class_ref, "read", "([BII)I");
            // NewArray copies the whole managed buffer into a new Java array. After the call, the
            // Java contents are copied back into p0 so the bytes Java wrote appear in the caller's
            // buffer, and then the local reference is freed. Java's int result is returned
            // unchanged.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);
            int __ret = JNIEnv.CallIntMethod(Handle, id_read_arrayBII, __args);
            // The copy-back and the deletion of the local reference are both skipped when p0 is
            // null.
            if (p0 != null) {
                JNIEnv.CopyArray(native_p0, p0);
                JNIEnv.DeleteLocalRef(native_p0);
            }
            return __ret;
        }

        static Delegate? cb_remainReadBuffer;
#pragma warning disable 0169
        static Delegate GetRemainReadBufferHandler()
        {
            if (cb_remainReadBuffer == null)
                cb_remainReadBuffer = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_RemainReadBuffer);
            return cb_remainReadBuffer;
        }

        static bool n_RemainReadBuffer(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.RemainReadBuffer();
        }
#pragma warning restore 0169

        IntPtr id_remainReadBuffer;
        public unsafe bool RemainReadBuffer()
        {
            if (id_remainReadBuffer == IntPtr.Zero)
                id_remainReadBuffer = JNIEnv.GetMethodID(class_ref, "remainReadBuffer", "()Z");
            return JNIEnv.CallBooleanMethod(Handle, id_remainReadBuffer);
        }

        static Delegate? cb_setSoTimeout_I;
#pragma warning disable 0169
        static Delegate GetSetSoTimeout_IHandler()
        {
            if (cb_setSoTimeout_I == null)
                cb_setSoTimeout_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_V)n_SetSoTimeout_I);
            return cb_setSoTimeout_I;
        }

        static void n_SetSoTimeout_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Java.Lang.Object.GetObject<ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetSoTimeout(p0);
        }
#pragma warning restore 0169

        IntPtr id_setSoTimeout_I;
        /// <summary>
        /// The int goes to Java unchanged as the single argument; no unit conversion happens here.
        /// </summary>
        public unsafe void SetSoTimeout(int p0)
        {
            if (id_setSoTimeout_I == IntPtr.Zero)
                id_setSoTimeout_I = JNIEnv.GetMethodID(class_ref, "setSoTimeout", "(I)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(Handle, id_setSoTimeout_I, __args);
        }

        static Delegate? cb_write_arrayBII;
#pragma warning disable 0169
        static Delegate GetWrite_arrayBIIHandler()
        {
            if (cb_write_arrayBII == null)
                cb_write_arrayBII = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLII_V)n_Write_arrayBII);
            return cb_write_arrayBII;
        }

        /// <summary>
        /// Same round trip as n_Read_arrayBII: any change the managed Write makes to its copy of
        /// the buffer is written back into the Java array.
        /// </summary>
        static void n_Write_arrayBII(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            global::Com.Rendatix.Sdk.Common.Socket.ISocket __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            byte[]? p0 = (byte[]?)JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
            __this.Write(p0, p1, p2);
            if (p0 != null)
                JNIEnv.CopyArray(p0, native_p0);
        }
#pragma warning restore 0169

        IntPtr id_write_arrayBII;
        public unsafe void Write(byte[]? p0, int p1, int p2)
        {
            if (id_write_arrayBII == IntPtr.Zero)
                id_write_arrayBII = JNIEnv.GetMethodID(class_ref, "write", "([BII)V");
            // The whole array crosses to Java regardless of p1 and p2, and is copied back into p0
            // after the call returns.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);
            JNIEnv.CallVoidMethod(Handle, id_write_arrayBII, __args);
            if (p0 != null) {
                JNIEnv.CopyArray(native_p0, p0);
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate? cb_queryInterface_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetQueryInterface_Ljava_lang_String_Handler()
        {
            if (cb_queryInterface_Ljava_lang_String_ == null)
                cb_queryInterface_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_QueryInterface_Ljava_lang_String_);
            return cb_queryInterface_Ljava_lang_String_;
        }

        static IntPtr n_QueryInterface_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The object is cast to IUnknown because QueryInterface is declared on the base
            // interface; the Java string is read without taking over its reference.
            global::Com.Rendatix.Sdk.Common.Socket.ISocket __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(((global::Com.Rendatix.Sdk.Common.IUnknown)__this).QueryInterface(p0));
        }
#pragma warning restore 0169

        IntPtr id_queryInterface_Ljava_lang_String_;
        public unsafe global::Com.Rendatix.Sdk.Common.IUnknown? QueryInterface(string? p0)
        {
            if (id_queryInterface_Ljava_lang_String_ == IntPtr.Zero)
                id_queryInterface_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "queryInterface", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;");
            // A Java string is created for the argument, and its local reference is deleted only
            // after the result has been wrapped.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(native_p0);
            global::Com.Rendatix.Sdk.Common.IUnknown __ret = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IUnknown>(JNIEnv.CallObjectMethod(Handle, id_queryInterface_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }
    }

    /// <summary>
    /// Each member's Register attribute gives the Java method name, its JNI signature and the name
    /// of the handler getter that links Java calls to a managed implementation. IDisposable lets
    /// wrappers release their JNI references.
    /// </summary>
    [Register ("com/rendatix/sdk/common/socket/ISocket", DoNotGenerateAcw=true)]
    public interface ISocket : global::Com.Rendatix.Sdk.Common.IUnknown, global::System.IDisposable
    {
        [Register ("getConnectionType", "()Lcom/rendatix/sdk/common/socket/ISocket$ConnectionType;", "GetGetConnectionTypeHandler")]
        SocketConnectionType? ConnectionType { get; }

        [Register ("cancel", "()V", "GetCancelHandler")]
        void Cancel();

        [Register ("close", "()V", "GetCloseHandler")]
        void Close();

        [Register ("connect", "(II)Z", "GetConnect_IIHandler")]
        bool Connect(int p0, int p1);

        [Register ("read", "([BII)I", "GetRead_arrayBIIHandler")]
        int Read(byte[]? p0, int p1, int p2);

        [Register ("remainReadBuffer", "()Z", "GetRemainReadBufferHandler")]
        bool RemainReadBuffer();

        [Register ("setSoTimeout", "(I)V", "GetSetSoTimeout_IHandler")]
        void SetSoTimeout(int p0);

        [Register ("write", "([BII)V", "GetWrite_arrayBIIHandler")]
        void Write(byte[]? p0, int p1, int p2);

    }
}
