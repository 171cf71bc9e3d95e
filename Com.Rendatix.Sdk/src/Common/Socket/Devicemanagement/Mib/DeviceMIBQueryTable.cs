/*
 * Wraps an abstract Java table that maps string keys to DeviceMIBQueryObject entries, meant to be
 * subclassed in .NET. A managed subclass fills the table by overriding InitializeTable, which Java
 * reaches through the cached handler delegate and the n_InitializeTable callback, with the Java
 * HashMap wrapped as a dictionary. GetMIBObject looks up an entry by key through Java
 * getMIBObject, and a managed override of it is reachable from Java through its own callback. All
 * JNI access goes through the static _members lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib;
using Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk;

using Android.Runtime;
using Java.Interop;
using ADC = Android.App.Application;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib
{
    [global::Android.Runtime.Register("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryTable", DoNotGenerateAcw = true)]
    public abstract class DeviceMIBQueryTable : global::Java.Lang.Object
    {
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
            get { return _members.ManagedPeerType; }
        }

        protected DeviceMIBQueryTable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The protected parameterless constructor is how subclasses are built. Because
        /// this.GetType() is passed, StartCreateInstance creates the subclass's own Java peer
        /// class.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        protected unsafe DeviceMIBQueryTable() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            var __r = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        #region bind methods

        /// <summary>
        /// Every managed subclass must implement this method. The Register attribute links it to
        /// Java initializeTable(HashMap) through the named handler, and p0 is the Java map that the
        /// override fills with entries keyed by string.
        /// </summary>
        [global::Android.Runtime.Register("initializeTable", "(Ljava/util/HashMap;)V", "GetInitializeTable_Ljava_util_HashMap_Handler")]
        protected abstract void InitializeTable(IDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject> p0);

        static Delegate? cb_getMIBObject_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetGetMIBObject_Ljava_lang_String_Handler()
        {
            if (cb_getMIBObject_Ljava_lang_String_ == null)
                cb_getMIBObject_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_GetMIBObject_Ljava_lang_String_);
            return cb_getMIBObject_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for getMIBObject: the key is converted without taking ownership,
        /// and the managed result is returned to Java as a new local reference.
        /// </summary>
        static IntPtr n_GetMIBObject_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_key)
        {
            global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryTable __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryTable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.GetMIBObject(key!));
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends key to Java as a new Java string, which is freed in finally. The returned object
        /// is wrapped, taking ownership of its local reference.
        /// </summary>
        [global::Android.Runtime.Register("getMIBObject", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject;", "GetGetMIBObject_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject GetMIBObject(string key)
        {
            IntPtr native_key = JNIEnv.NewString(key);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_key);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getMIBObject.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_key);
            }
        }

        static Delegate? cb_initializeTable_Ljava_util_HashMap_;
#pragma warning disable 0169
        static Delegate GetInitializeTable_Ljava_util_HashMap_Handler()
        {
            // The delegate is built on the first request and cached, so every later request
            // returns the same instance.
            if (cb_initializeTable_Ljava_util_HashMap_ == null)
                cb_initializeTable_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_InitializeTable_Ljava_util_HashMap_);
            return cb_initializeTable_Ljava_util_HashMap_;
        }

        static void n_InitializeTable_Ljava_util_HashMap_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryTable __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryTable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The map is wrapped rather than converted, with DoNotTransfer because Java owns the
            // argument reference. Entries that the override adds to p0 therefore go into the Java
            // HashMap itself.
            IDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>? p0 = JavaDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.InitializeTable(p0!);
        }
#pragma warning restore 0169

        #endregion

        /// <summary>
        /// The lookup table through which the constructor and getMIBObject resolve this Java
        /// class's JNI IDs.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryTable", typeof(DeviceMIBQueryTable));
    }
}
