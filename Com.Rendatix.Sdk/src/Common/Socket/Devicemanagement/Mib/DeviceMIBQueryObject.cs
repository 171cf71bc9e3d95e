/*
 * Exposes a Java MIB query object to .NET over JNI. Managed code can build one from a MIB type and
 * an OID, or from an OID and a table count, and then read its OID, type, parent and child entries
 * and run the canQuery, initializeQuery and endQuery steps it overrides from its base query type.
 * Every field access, constructor and method call goes by JNI name and signature through the
 * shared static _members lookup, while the work itself happens in Java. Each overridable member
 * also has a cached static delegate and an n_ callback, so Java can call back into a managed
 * subclass's override. The nested MIBType enum and QueryCondition class wrap Java nested types the
 * same way, each with its own _members.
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
    /// <summary>
    /// Register ties this wrapper to the Java class by its JNI name. DoNotGenerateAcw = true means
    /// no Java callable wrapper class is produced for this type itself.
    /// </summary>
    [global::Android.Runtime.Register("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject", DoNotGenerateAcw = true)]
    public class DeviceMIBQueryObject : global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.DeviceQueryObject
    {
        /// <summary>
        /// The parent lives only in the Java field mParent, so every get and set crosses JNI and no
        /// managed copy is kept.
        /// </summary>
        [global::Android.Runtime.Register("mParent")]
        protected global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject MParent
        {
            get
            {
                // TransferLocalRef hands the local reference from the field read to GetObject,
                // which takes ownership of it while finding or creating the managed wrapper, so no
                // local reference is left behind.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(_members.InstanceFields.GetObjectValue("mParent.Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject;", this).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            set
            {
                // A field set needs a raw JNI reference, so the managed value is first turned into
                // a new local reference.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mParent.Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    // Deleting in finally frees the local reference even if SetValue throws. JNI
                    // local reference tables are limited, so references leaked here would pile up
                    // within the current native frame.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Raw JNI handle of the Java class, as resolved and held by _members.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points base-class helpers at this class's lookup table, so fields and methods resolve
        /// against DeviceMIBQueryObject rather than against the base query type.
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
        /// ThresholdClass and ThresholdType let the runtime tell whether an object is exactly this
        /// wrapper type or a managed subclass. The InvokeVirtual calls use this to choose a virtual
        /// or a nonvirtual Java call, so a managed override that calls base reaches the Java
        /// implementation instead of looping back into itself.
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
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; transfer says whether the wrapper
        /// takes ownership of javaReference.
        /// </summary>
        protected DeviceMIBQueryObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object from a MIB type, for example MIBType.Scalar, and an OID
        /// string.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;Ljava/lang/String;)V", "")]
        public unsafe DeviceMIBQueryObject(global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType type, string oid) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the Java object already exists, as when Java built a managed
            // subclass and the runtime is activating its peer. Creating a second Java object is
            // therefore skipped.
            if (Handle != IntPtr.Zero)
                return;

            // The OID becomes a new Java string whose local reference is freed in finally, whether
            // or not construction succeeds.
            IntPtr native_oid = JNIEnv.NewString(oid);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null type is passed to Java as a null reference rather than rejected here.
                __args[0] = new JniArgumentValue(type == null ? IntPtr.Zero : type.Handle);
                __args[1] = new JniArgumentValue(native_oid);
                // StartCreateInstance uses this.GetType(), so a managed subclass gets an instance
                // of its own Java peer class. In that case the object is allocated first,
                // SetHandle binds it, and only then does FinishCreateInstance run the Java
                // constructor. This order lets any callbacks made from that constructor find this
                // wrapper.
                var __r = _members.InstanceMethods.StartCreateInstance("(Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;Ljava/lang/String;)V", this.GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_oid);
                // KeepAlive holds the type wrapper until after the JNI calls, so its Java
                // reference cannot be released while Java is still reading the argument.
                global::System.GC.KeepAlive(type);
            }
        }

        /// <summary>
        /// Creates the Java object from an OID and tableCount. tableCount is passed as a Java int
        /// with no range check on this side, and construction follows the same allocate, bind,
        /// finish order as the other constructor.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;I)V", "")]
        public unsafe DeviceMIBQueryObject(string oid, int tableCount) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_oid = JNIEnv.NewString(oid);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_oid);
                __args[1] = new JniArgumentValue(tableCount);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;I)V", this.GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;I)V", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_oid);
            }
        }

        #region bind methods

        /// <summary>
        /// Cached callback delegate for getEntries, built on the first request and reused
        /// afterwards.
        /// </summary>
        static Delegate? cb_getEntries;
#pragma warning disable 0169
        /// <summary>
        /// The runtime calls this handler, named in the Register attribute on Entries, when it
        /// connects a managed override of getEntries to Java.
        /// </summary>
        static Delegate GetGetEntriesHandler()
        {
            if (cb_getEntries == null)
                cb_getEntries = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetEntries);
            return cb_getEntries;
        }

        /// <summary>
        /// Entry point from Java: resolves the managed peer of native__this without taking
        /// ownership and returns its Entries to Java as a new local reference.
        /// </summary>
        static IntPtr n_GetEntries(IntPtr jnienv, IntPtr native__this)
        {
            return JavaList<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>.ToLocalJniHandle(Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Entries);
        }
#pragma warning restore 0169

        /// <summary>
        /// Wraps the Java List returned by getEntries. Reads go through JNI, and changes made
        /// through the returned list act on that Java list.
        /// </summary>
        public virtual unsafe IList<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject> Entries
        {
            [global::Android.Runtime.Register("getEntries", "()Ljava/util/List;", "GetGetEntriesHandler")]
            get
            {
                // The argument pointer is null because getEntries takes no parameters.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getEntries.()Ljava/util/List;", this, null);
                return JavaList<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate? cb_getEntryOID;
#pragma warning disable 0169
        static Delegate GetGetEntryOIDHandler()
        {
            if (cb_getEntryOID == null)
                cb_getEntryOID = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetEntryOID);
            return cb_getEntryOID;
        }

        /// <summary>
        /// Returns the managed EntryOID as a new Java string local reference, which the Java caller
        /// receives as the method result.
        /// </summary>
        static IntPtr n_GetEntryOID(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.EntryOID);
        }
#pragma warning restore 0169

        public virtual unsafe string EntryOID
        {
            [global::Android.Runtime.Register("getEntryOID", "()Ljava/lang/String;", "GetGetEntryOIDHandler")]
            get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getEntryOID.()Ljava/lang/String;", this, null);
                // GetString converts the Java string to a .NET string, and TransferLocalRef frees
                // the returned local reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate? cb_getType;
#pragma warning disable 0169
        static Delegate GetGetTypeHandler()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetType);
            return cb_getType;
        }

        static IntPtr n_GetType(IntPtr jnienv, IntPtr native__this)
        {
            // Turns the managed MIBType back into a local reference for the Java caller.
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Type);
        }
#pragma warning restore 0169

        public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType Type
        {
            [global::Android.Runtime.Register("getType", "()Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;", "GetGetTypeHandler")]
            get
            {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getType.()Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;", this, null);
                // The returned enum reference is owned by the wrapper lookup, which finds or
                // creates the managed MIBType for it.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate? cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
#pragma warning disable 0169
        static Delegate GetCanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler()
        {
            if (cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_ == null)
                cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z)n_CanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_);
            return cb_canQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
        }

        /// <summary>
        /// The argument references still belong to the JVM call frame, hence DoNotTransfer. A null
        /// descriptor stays null and is passed on to CanQuery as is.
        /// </summary>
        static bool n_CanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_(IntPtr jnienv, IntPtr native__this, IntPtr native_descriptor)
        {
            global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? descriptor = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>(native_descriptor, JniHandleOwnership.DoNotTransfer);
            return __this.CanQuery(descriptor!);
        }
#pragma warning restore 0169

        /// <summary>
        /// Asks Java canQuery whether this object can be queried for the given connector descriptor
        /// and returns Java's boolean unchanged.
        /// </summary>
        [global::Android.Runtime.Register("canQuery", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;)Z", "GetCanQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler")]
        public override unsafe bool CanQuery(global::Com.Rendatix.Sdk.Common.ConnectorDescriptor descriptor)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null descriptor is passed to Java as a null reference.
                __args[0] = new JniArgumentValue(descriptor == null ? IntPtr.Zero : descriptor.Handle);
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("canQuery.(Lcom/rendatix/sdk/common/ConnectorDescriptor;)Z", this, __args);
            }
            finally
            {
                // Keeps the descriptor wrapper alive until Java has finished using its handle.
                global::System.GC.KeepAlive(descriptor);
            }
        }

        static Delegate? cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
#pragma warning disable 0169
        static Delegate GetEndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler()
        {
            if (cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ == null)
                cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_Z)n_EndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_);
            return cb_endQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
        }

        /// <summary>
        /// All three arguments are wrapped without taking ownership. key becomes a .NET string, and
        /// descriptor and object are found or wrapped as managed peers before the managed EndQuery
        /// runs.
        /// </summary>
        static bool n_EndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_(IntPtr jnienv, IntPtr native__this, IntPtr native_descriptor, IntPtr native_key, IntPtr native__object)
        {
            global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? descriptor = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>(native_descriptor, JniHandleOwnership.DoNotTransfer);
            string? key = JNIEnv.GetString(native_key, JniHandleOwnership.DoNotTransfer);
            global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? @object = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject>(native__object, JniHandleOwnership.DoNotTransfer);
            return __this.EndQuery(descriptor!, key!, @object!);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes the descriptor, key and ASN object to Java endQuery and returns its boolean.
        /// </summary>
        [global::Android.Runtime.Register("endQuery", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)Z", "GetEndQuery_Lcom_rendatix_sdk_common_ConnectorDescriptor_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler")]
        public override unsafe bool EndQuery(global::Com.Rendatix.Sdk.Common.ConnectorDescriptor descriptor, string key, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject @object)
        {
            // The key's Java string is freed in finally, and the two object arguments are kept
            // alive there until the call returns.
            IntPtr native_key = JNIEnv.NewString(key);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(descriptor == null ? IntPtr.Zero : descriptor.Handle);
                __args[1] = new JniArgumentValue(native_key);
                __args[2] = new JniArgumentValue(@object == null ? IntPtr.Zero : @object.Handle);
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("endQuery.(Lcom/rendatix/sdk/common/ConnectorDescriptor;Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)Z", this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_key);
                global::System.GC.KeepAlive(descriptor);
                global::System.GC.KeepAlive(@object);
            }
        }

        static Delegate? cb_getQueryCondition;
#pragma warning disable 0169
        static Delegate GetGetQueryConditionHandler()
        {
            if (cb_getQueryCondition == null)
                cb_getQueryCondition = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetQueryCondition);
            return cb_getQueryCondition;
        }

        static IntPtr n_GetQueryCondition(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetQueryCondition());
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns a wrapper over the Java QueryCondition. Its Timeout and TryCount read and write
        /// that Java object's fields directly, so changes made through it are seen by Java at once.
        /// </summary>
        [global::Android.Runtime.Register("getQueryCondition", "()Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$QueryCondition;", "GetGetQueryConditionHandler")]
        public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.QueryCondition GetQueryCondition()
        {
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getQueryCondition.()Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$QueryCondition;", this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.QueryCondition>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        static Delegate? cb_initializeQuery;
#pragma warning disable 0169
        static Delegate GetInitializeQueryHandler()
        {
            if (cb_initializeQuery == null)
                cb_initializeQuery = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_InitializeQuery);
            return cb_initializeQuery;
        }

        /// <summary>
        /// Void callback: resolves the managed peer and runs its InitializeQuery override.
        /// </summary>
        static void n_InitializeQuery(IntPtr jnienv, IntPtr native__this)
        {
            global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.InitializeQuery();
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register("initializeQuery", "()V", "GetInitializeQueryHandler")]
        public override unsafe void InitializeQuery()
        {
            // No arguments are passed, and the call is virtual or nonvirtual depending on
            // ThresholdType.
            _members.InstanceMethods.InvokeVirtualVoidMethod("initializeQuery.()V", this, null);
        }

        #endregion

        /// <summary>
        /// One lookup table per class, keyed by the JNI class name. Every field, method and
        /// constructor call in DeviceMIBQueryObject resolves and caches its JNI IDs through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject", typeof(DeviceMIBQueryObject));

        #region classes
        /// <summary>
        /// Wraps a Java enum with the constants Scalar, Table and TableEntry. The class is sealed
        /// and its constructor is internal, so instances come only from Java.
        /// </summary>
        [global::Android.Runtime.Register("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType", DoNotGenerateAcw = true)]
        public sealed class MIBType : global::Java.Lang.Enum
        {
            /// <summary>
            /// Each constant getter reads the Java static field on every call and wraps the
            /// reference it gets back.
            /// </summary>
            [global::Android.Runtime.Register("Scalar")]
            public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType Scalar
            {
                get
                {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType>(_members.StaticFields.GetObjectValue("Scalar.Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            [global::Android.Runtime.Register("Table")]
            public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType Table
            {
                get
                {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType>(_members.StaticFields.GetObjectValue("Table.Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            [global::Android.Runtime.Register("TableEntry")]
            public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType TableEntry
            {
                get
                {
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType>(_members.StaticFields.GetObjectValue("TableEntry.Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;").Handle, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            internal static IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            internal MIBType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Looks up a constant by its exact Java name, so "Table" gives Table. Java's enum
            /// valueOf throws IllegalArgumentException for a name with no matching constant.
            /// </summary>
            [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;", "")]
            public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType ValueOf(string name)
            {
                IntPtr native_name = JNIEnv.NewString(name);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_name);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;", __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                }
                finally
                {
                    // The name's Java string is freed whether the lookup succeeds or throws.
                    JNIEnv.DeleteLocalRef(native_name);
                }
            }

            [global::Android.Runtime.Register("values", "()[Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;", "")]
            public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType[] Values()
            {
                // Converts the Java array from values() into a managed MIBType array and frees the
                // array's local reference.
                return (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject.MIBType));
            }

            /// <summary>
            /// MIBType has its own lookup table, separate from the outer class's, because its
            /// fields and methods belong to the nested Java class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$MIBType", typeof(MIBType));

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

        }

        /// <summary>
        /// Holds two Java int fields, timeout and tryCount. Instances can be created here with no
        /// arguments or obtained from GetQueryCondition.
        /// </summary>
        [global::Android.Runtime.Register("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$QueryCondition", DoNotGenerateAcw = true)]
        public class QueryCondition : global::Java.Lang.Object
        {

            /// <summary>
            /// Each get and set goes straight to the Java int field timeout, so no managed copy can
            /// go stale. Units and range are not checked on this side.
            /// </summary>
            [global::Android.Runtime.Register("timeout")]
            public int Timeout
            {
                get
                {
                    return _members.InstanceFields.GetInt32Value("timeout.I", this);
                }
                set
                {
                    _members.InstanceFields.SetValue("timeout.I", this, value);
                }
            }

            /// <summary>
            /// Reads and writes the Java int field tryCount directly on every access, with no range
            /// check here.
            /// </summary>
            [global::Android.Runtime.Register("tryCount")]
            public int TryCount
            {
                get
                {
                    return _members.InstanceFields.GetInt32Value("tryCount.I", this);
                }
                set
                {
                    _members.InstanceFields.SetValue("tryCount.I", this, value);
                }
            }

            internal static IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            protected QueryCondition(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Builds an empty Java QueryCondition using the same allocate, bind, finish sequence
            /// as the outer constructors.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe QueryCondition() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                var __r = _members.InstanceMethods.StartCreateInstance("()V", this.GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            /// <summary>
            /// QueryCondition's own lookup table, used by the Timeout and TryCount field accessors
            /// and the constructor.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/common/socket/devicemanagement/mib/DeviceMIBQueryObject$QueryCondition", typeof(QueryCondition));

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
        }

        #endregion
    }
}
