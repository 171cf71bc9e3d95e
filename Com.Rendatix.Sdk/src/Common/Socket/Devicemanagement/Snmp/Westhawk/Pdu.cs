/*
 * Exposes an abstract Java class, derived from java.util.Observable, to managed code by routing
 * every field access and method call through JNI. The static _members table holds the Java class
 * and resolves each field and method from the name-and-signature strings in the __id constants.
 * Calls from managed code go out through the field properties and the public or protected members.
 * Calls from Java come in through the static n_ callbacks, which find the managed peer of the Java
 * object and invoke its virtual member, so managed overrides take effect. A subclass must supply
 * New_value, the only abstract member here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk {
// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']"
[global::Android.Runtime.Register("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/Pdu", DoNotGenerateAcw=true)]
public abstract class Pdu : global::Java.Util.Observable {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='added']"
		[Register ("added")]
		protected bool Added {
			// Reads the Java boolean field through JNI on every access, with no managed backing
			// field, so a value Java code has just changed is seen at once. The id joins the field
			// name and its JNI type code, Z for boolean. It must match the Java declaration
			// exactly or the field lookup fails.
			get {
				const string __id = "added.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			// Writes straight into the Java field, so Java code that reads it afterwards sees the
			// new value without any further call.
			set {
				const string __id = "added.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='answered']"
		[Register ("answered")]
		protected bool Answered {
			// Same live read as Added, against the Java boolean field named answered.
			get {
				const string __id = "answered.Z";
			var __v = _members.InstanceFields.GetBooleanValue (__id, this);
			return __v;
			}
			set {
				const string __id = "answered.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='encodedPacket']"
		[Register ("encodedPacket")]
		protected System.Collections.Generic.IList<byte> EncodedPacket {
			// The [B code marks a Java byte array. The getter receives a local reference and
			// passes ownership of it to the JavaArray wrapper through TransferLocalRef, so the
			// wrapper releases it, not this code.
			get {
				const string __id = "encodedPacket.[B";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Android.Runtime.JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "encodedPacket.[B";
				// Builds a temporary Java byte array from the managed list and passes its local
				// reference to the field setter. The finally block deletes that local reference
				// even when SetValue throws, so repeated writes do not fill the JNI local
				// reference table. Once stored, the Java field holds the array on its own, so
				// deleting the local reference does not free the array.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='errind']"
		[Register ("errind")]
		protected int Errind {
			// Live read of the Java int field errind, type code I. Like the other field
			// properties, it keeps no copy in managed code.
			get {
				const string __id = "errind.I";
			var __v = _members.InstanceFields.GetInt32Value (__id, this);
			return __v;
			}
			set {
				const string __id = "errind.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='errstat']"
		[Register ("errstat")]
		protected int Errstat {
			// Same live int read and write as Errind, for the Java field named errstat.
			get {
				const string __id = "errstat.I";
			var __v = _members.InstanceFields.GetInt32Value (__id, this);
			return __v;
			}
			set {
				const string __id = "errstat.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='reqVarbinds']"
		[Register ("reqVarbinds")]
		protected global::Java.Util.Vector ReqVarbinds {
			// Wraps the Java Vector held in reqVarbinds. TransferLocalRef hands the returned local
			// reference to the wrapper, so it is released along with the wrapper.
			get {
				const string __id = "reqVarbinds.Ljava/util/Vector;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Vector> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "reqVarbinds.Ljava/util/Vector;";
				// ToLocalJniHandle yields a fresh local reference to the Java side of value, which
				// must be freed once the field is stored. The finally block does this even when
				// the store fails.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/field[@name='respVarbinds']"
		[Register ("respVarbinds")]
		protected global::Java.Util.Vector RespVarbinds {
			// Same read and write pattern as ReqVarbinds, against the Java field named
			// respVarbinds.
			get {
				const string __id = "respVarbinds.Ljava/util/Vector;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Vector> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "respVarbinds.Ljava/util/Vector;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared _members table instead of being
		/// looked up again. ThresholdClass returns the same value.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One table per class that holds the Java class reference and the field and method ids
		/// found from the __id strings. Every member of this class goes through it. The JNI class
		/// name given here must match the one in the Register attribute on the class, or lookups
		/// resolve against the wrong Java type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/Pdu", typeof (Pdu));

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member table, so base-class machinery
		/// resolves fields and methods against this Java type and not against Observable.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and managed type this
		/// wrapper was built for. The runtime consults them when deciding how calls on an instance
		/// of a managed subclass are dispatched. This is what lets a managed override call its base
		/// member without re-entering itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass. Both are read from _members, so they stay
		/// consistent with each other.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		/// the given reference or must make its own. The runtime uses this path when a Java
		/// instance with no managed peer yet crosses into managed code.
		/// </summary>
		protected Pdu (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/constructor[@name='Pdu' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.SnmpContextBasisFace']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace;)V", "")]
		public unsafe Pdu (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFace? con) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed a zero handle, so Handle can only be non-zero here if a Java
			// object was attached before this body ran. That happens when Java created the object
			// and the runtime is building its managed peer. Returning early avoids creating a
			// second Java object for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null con becomes a JNI null reference. A non-null con must be a
				// Java.Lang.Object, because the cast is the only way to reach its handle. An
				// implementation of the interface that is not one throws InvalidCastException
				// here, before any Java object exists.
				__args [0] = new JniArgumentValue ((con == null) ? IntPtr.Zero : ((global::Java.Lang.Object) con).Handle);
				// StartCreateInstance is given GetType() rather than typeof(Pdu), so a managed
				// subclass gets an instance of its own Java class. Creation is split into two
				// steps with SetHandle between them, so the managed peer is linked to its Java
				// object before creation completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace;)V", this, __args);
			} finally {
				// Keeps con reachable until the JNI call has returned. Only its raw handle sits in
				// __args, so without this its wrapper could be collected, and the handle freed,
				// mid-call.
				GC.KeepAlive (con);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getContext. It stays null until the runtime first asks
		/// GetGetContextHandler for it.
		/// </summary>
		static Delegate cb_getContext;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Context and reached through that name, not by direct
		/// calls from managed code. It builds the JNI-callable delegate on first use and returns
		/// the same delegate afterwards.
		/// </summary>
		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContext);
			return cb_getContext;
		}

		/// <summary>
		/// Entry point for Java calls to getContext on an object whose managed class overrides
		/// Context. DoNotTransfer leaves the incoming reference with the JVM. The result goes back
		/// as a new local reference, which the Java caller takes over.
		/// </summary>
		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Context);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getContext on every read and caches nothing. A null Java result gives a zero
		/// handle, which GetObject turns into null despite the non-nullable declared type.
		/// </summary>
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFace Context {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getContext' and count(parameter)=0]"
			[Register ("getContext", "()Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace;", "GetGetContextHandler")]
			get {
				const string __id = "getContext.()Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace;";
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFace> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy callback pattern as for getContext, here for the int getter getErrorIndex.
		/// </summary>
		static Delegate cb_getErrorIndex;
#pragma warning disable 0169
		static Delegate GetGetErrorIndexHandler ()
		{
			if (cb_getErrorIndex == null)
				cb_getErrorIndex = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetErrorIndex);
			return cb_getErrorIndex;
		}

		/// <summary>
		/// An int crosses JNI as a plain value, so no reference handling is needed on the way back
		/// to Java.
		/// </summary>
		static int n_GetErrorIndex (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ErrorIndex;
		}
#pragma warning restore 0169

		/// <summary>
		/// Every read calls Java getErrorIndex; no value is kept in managed code between reads.
		/// </summary>
		public virtual unsafe int ErrorIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getErrorIndex' and count(parameter)=0]"
			[Register ("getErrorIndex", "()I", "GetGetErrorIndexHandler")]
			get {
				const string __id = "getErrorIndex.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getErrorStatus;
#pragma warning disable 0169
		static Delegate GetGetErrorStatusHandler ()
		{
			if (cb_getErrorStatus == null)
				cb_getErrorStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetErrorStatus);
			return cb_getErrorStatus;
		}

		static int n_GetErrorStatus (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ErrorStatus;
		}
#pragma warning restore 0169

		/// <summary>
		/// Like ErrorIndex, each read is a fresh JNI call, here to Java getErrorStatus.
		/// </summary>
		public virtual unsafe int ErrorStatus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getErrorStatus' and count(parameter)=0]"
			[Register ("getErrorStatus", "()I", "GetGetErrorStatusHandler")]
			get {
				const string __id = "getErrorStatus.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getErrorStatusString;
#pragma warning disable 0169
		static Delegate GetGetErrorStatusStringHandler ()
		{
			if (cb_getErrorStatusString == null)
				cb_getErrorStatusString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetErrorStatusString);
			return cb_getErrorStatusString;
		}

		/// <summary>
		/// NewString makes a Java string local reference from the managed result, which the JVM
		/// takes over on return.
		/// </summary>
		static IntPtr n_GetErrorStatusString (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ErrorStatusString);
		}
#pragma warning restore 0169

		/// <summary>
		/// GetString turns the returned local reference into a managed string and, through
		/// TransferLocalRef, frees that reference. A null Java string comes back as null.
		/// </summary>
		public virtual unsafe string? ErrorStatusString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getErrorStatusString' and count(parameter)=0]"
			[Register ("getErrorStatusString", "()Ljava/lang/String;", "GetGetErrorStatusStringHandler")]
			get {
				const string __id = "getErrorStatusString.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMsgType;
#pragma warning disable 0169
		static Delegate GetGetMsgTypeHandler ()
		{
			if (cb_getMsgType == null)
				cb_getMsgType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_B) n_GetMsgType);
			return cb_getMsgType;
		}

		/// <summary>
		/// Java byte is signed, so type code B maps to sbyte here. For example, a Java byte holding
		/// bit pattern 0xA0 arrives as -96, not 160.
		/// </summary>
		static sbyte n_GetMsgType (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MsgType;
		}
#pragma warning restore 0169

		public virtual unsafe sbyte MsgType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getMsgType' and count(parameter)=0]"
			[Register ("getMsgType", "()B", "GetGetMsgTypeHandler")]
			get {
				const string __id = "getMsgType.()B";
				return _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
			}
		}

		static Delegate cb_getReqId;
#pragma warning disable 0169
		static Delegate GetGetReqIdHandler ()
		{
			if (cb_getReqId == null)
				cb_getReqId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetReqId);
			return cb_getReqId;
		}

		static int n_GetReqId (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ReqId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the int from Java getReqId on each read; nothing is cached on the managed side.
		/// </summary>
		public virtual unsafe int ReqId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getReqId' and count(parameter)=0]"
			[Register ("getReqId", "()I", "GetGetReqIdHandler")]
			get {
				const string __id = "getReqId.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Java has five addOid overloads under one name. Each callback field and handler therefore
		/// carries the JNI parameter types in its name to keep them apart.
		/// </summary>
		static Delegate cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_;
#pragma warning disable 0169
		static Delegate GetAddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Handler ()
		{
			if (cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_ == null)
				cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_);
			return cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_;
		}

		/// <summary>
		/// Wraps the incoming reference without taking ownership, then calls the virtual AddOid so
		/// that a managed override runs. A Java null arrives as a null oid.
		/// </summary>
		static void n_AddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? oid = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId> (native_oid, JniHandleOwnership.DoNotTransfer);
			__this.AddOid (oid);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='addOid' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObjectId']]"
		[Register ("addOid", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;)V", "GetAddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Handler")]
		public virtual unsafe void AddOid (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? oid)
		{
			// The full JNI signature in __id selects the one-argument AsnObjectId overload, even
			// though other addOid overloads share the name.
			const string __id = "addOid.(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null oid is sent as a Java null. The cast to Java.Lang.Object is only needed
				// to read the handle.
				__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps oid alive until the call returns, since __args holds only its raw handle.
				GC.KeepAlive (oid);
			}
		}

		static Delegate cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
#pragma warning disable 0169
		static Delegate GetAddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler ()
		{
			if (cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ == null)
				cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_);
			return cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
		}

		/// <summary>
		/// Wraps both incoming references without taking ownership. Either may be null
		/// independently before the two-argument AddOid runs.
		/// </summary>
		static void n_AddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid, IntPtr native_val)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? oid = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId> (native_oid, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? val = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (native_val, JniHandleOwnership.DoNotTransfer);
			__this.AddOid (oid, val);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='addOid' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObjectId'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObject']]"
		[Register ("addOid", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", "GetAddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObjectId_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler")]
		public virtual unsafe void AddOid (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? oid, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? val)
		{
			// Both arguments travel as raw handles in a two-slot argument block, in the order of
			// the Java signature: object id first, value second.
			const string __id = "addOid.(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				__args [1] = new JniArgumentValue ((val == null) ? IntPtr.Zero : ((global::Java.Lang.Object) val).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are kept alive until after the call, for the same reason as con in
				// the constructor.
				GC.KeepAlive (oid);
				GC.KeepAlive (val);
			}
		}

		/// <summary>
		/// The JNI signatures name the Java class varbind in lower case, while the managed type is
		/// Varbind. The signature strings must keep the Java spelling, since JNI lookups are
		/// case-sensitive.
		/// </summary>
		static Delegate cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_;
#pragma warning disable 0169
		static Delegate GetAddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_Handler ()
		{
			if (cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_ == null)
				cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_);
			return cb_addOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_;
		}

		static void n_AddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind? var = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind> (native_var, JniHandleOwnership.DoNotTransfer);
			__this.AddOid (var);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='addOid' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.varbind']]"
		[Register ("addOid", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;)V", "GetAddOid_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_Handler")]
		public virtual unsafe void AddOid (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind? var)
		{
			// Resolves the addOid overload whose single parameter is the Java varbind type. A null
			// var is sent as a Java null.
			const string __id = "addOid.(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((var == null) ? IntPtr.Zero : ((global::Java.Lang.Object) var).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps var alive until the JNI call finishes using its handle.
				GC.KeepAlive (var);
			}
		}

		static Delegate cb_addOid_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Both the callback and its handler carry Obsolete to match the deprecated string overload
		/// they serve.
		/// </summary>
		[Obsolete]
		static Delegate GetAddOid_Ljava_lang_String_Handler ()
		{
			if (cb_addOid_Ljava_lang_String_ == null)
				cb_addOid_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOid_Ljava_lang_String_);
			return cb_addOid_Ljava_lang_String_;
		}

		[Obsolete]
		static void n_AddOid_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString reads the Java string without taking over its reference, which stays owned
			// by the calling Java frame.
			string? oid = JNIEnv.GetString (native_oid, JniHandleOwnership.DoNotTransfer);
			__this.AddOid (oid);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='addOid' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Obsolete ("deprecated")]
		[Register ("addOid", "(Ljava/lang/String;)V", "GetAddOid_Ljava_lang_String_Handler")]
		public virtual unsafe void AddOid (string? oid)
		{
			const string __id = "addOid.(Ljava/lang/String;)V";
			// NewString creates a local reference that is only needed for the duration of the
			// call. The finally block deletes it whether or not the call throws.
			var native_oid = JNIEnv.NewString (oid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_oid);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_oid);
			}
		}

		static Delegate cb_addOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
#pragma warning disable 0169
		static Delegate GetAddOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler ()
		{
			if (cb_addOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ == null)
				cb_addOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_);
			return cb_addOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_;
		}

		static void n_AddOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid, IntPtr native_val)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the string without taking its reference and wraps val without ownership, then
			// calls the two-argument string overload.
			string? oid = JNIEnv.GetString (native_oid, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? val = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (native_val, JniHandleOwnership.DoNotTransfer);
			__this.AddOid (oid, val);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='addOid' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObject']]"
		[Register ("addOid", "(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", "GetAddOid_Ljava_lang_String_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnObject_Handler")]
		public virtual unsafe void AddOid (string? oid, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? val)
		{
			const string __id = "addOid.(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V";
			// Only the string needs a local reference of its own. val already has a handle held by
			// its wrapper, so it is kept alive rather than deleted.
			var native_oid = JNIEnv.NewString (oid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_oid);
				__args [1] = new JniArgumentValue ((val == null) ? IntPtr.Zero : ((global::Java.Lang.Object) val).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_oid);
				GC.KeepAlive (val);
			}
		}

		static Delegate cb_getRequestVarbinds;
#pragma warning disable 0169
		static Delegate GetGetRequestVarbindsHandler ()
		{
			if (cb_getRequestVarbinds == null)
				cb_getRequestVarbinds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestVarbinds);
			return cb_getRequestVarbinds;
		}

		/// <summary>
		/// NewArray builds a Java varbind array from the managed result and returns it as a local
		/// reference for the JVM.
		/// </summary>
		static IntPtr n_GetRequestVarbinds (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetRequestVarbinds ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getRequestVarbinds' and count(parameter)=0]"
		[Register ("getRequestVarbinds", "()[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;", "GetGetRequestVarbindsHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind?[]? GetRequestVarbinds ()
		{
			const string __id = "getRequestVarbinds.()[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;";
			// GetArray turns the returned Java array into a managed Varbind array and, through
			// TransferLocalRef, releases the local reference. The element type argument tells it
			// which wrapper to build for each element.
			return (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind?[]?)JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind));
		}

		static Delegate cb_getResponseVarbinds;
#pragma warning disable 0169
		static Delegate GetGetResponseVarbindsHandler ()
		{
			if (cb_getResponseVarbinds == null)
				cb_getResponseVarbinds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResponseVarbinds);
			return cb_getResponseVarbinds;
		}

		static IntPtr n_GetResponseVarbinds (IntPtr jnienv, IntPtr native__this)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetResponseVarbinds ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='getResponseVarbinds' and count(parameter)=0]"
		[Register ("getResponseVarbinds", "()[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;", "GetGetResponseVarbindsHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind?[]? GetResponseVarbinds ()
		{
			const string __id = "getResponseVarbinds.()[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;";
			// Same conversion as GetRequestVarbinds, applied to the result of Java
			// getResponseVarbinds.
			return (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind?[]?)JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='new_value' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.varbind']]"
		[Register ("new_value", "(ILcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;)V", "GetNew_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_Handler")]
		protected abstract void New_value (int p0, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind? p1);

		/// <summary>
		/// New_value has no body in this class, so each managed subclass supplies it. Java calls to
		/// new_value reach that implementation through this cached callback.
		/// </summary>
		static Delegate cb_new_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_;
#pragma warning disable 0169
		static Delegate GetNew_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_Handler ()
		{
			if (cb_new_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_ == null)
				cb_new_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_New_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_);
			return cb_new_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_;
		}

		/// <summary>
		/// Receives the int as a plain value and the varbind as a reference it does not own, then
		/// passes both unchanged to the subclass's New_value.
		/// </summary>
		static void n_New_value_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_varbind_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind? p1 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.New_value (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_setErrorIndex_I;
#pragma warning disable 0169
		static Delegate GetSetErrorIndex_IHandler ()
		{
			if (cb_setErrorIndex_I == null)
				cb_setErrorIndex_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetErrorIndex_I);
			return cb_setErrorIndex_I;
		}

		/// <summary>
		/// Routes a Java call to setErrorIndex into the managed virtual, so a subclass override
		/// sees it.
		/// </summary>
		static void n_SetErrorIndex_I (IntPtr jnienv, IntPtr native__this, int ind)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetErrorIndex (ind);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='setErrorIndex' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setErrorIndex", "(I)V", "GetSetErrorIndex_IHandler")]
		protected virtual unsafe void SetErrorIndex (int ind)
		{
			// No try/finally is needed here: an int argument holds no JNI reference and no managed
			// object that must be kept alive.
			const string __id = "setErrorIndex.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (ind);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setErrorStatus_I;
#pragma warning disable 0169
		static Delegate GetSetErrorStatus_IHandler ()
		{
			if (cb_setErrorStatus_I == null)
				cb_setErrorStatus_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetErrorStatus_I);
			return cb_setErrorStatus_I;
		}

		static void n_SetErrorStatus_I (IntPtr jnienv, IntPtr native__this, int err)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetErrorStatus (err);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='setErrorStatus' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setErrorStatus", "(I)V", "GetSetErrorStatus_IHandler")]
		protected virtual unsafe void SetErrorStatus (int err)
		{
			// Protected like SetErrorIndex, so only subclasses set the status. The int goes to the
			// one-argument Java setErrorStatus unchanged.
			const string __id = "setErrorStatus.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (err);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_;
#pragma warning disable 0169
		static Delegate GetSetErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_Handler ()
		{
			if (cb_setErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_ == null)
				cb_setErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_);
			return cb_setErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_;
		}

		static void n_SetErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_ (IntPtr jnienv, IntPtr native__this, int err, IntPtr native_exc)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The exception arrives as a reference this code does not own. A Java null gives a
			// null exc before SetErrorStatus runs.
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.PduException? exc = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.PduException> (native_exc, JniHandleOwnership.DoNotTransfer);
			__this.SetErrorStatus (err, exc);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='setErrorStatus' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.PduException']]"
		[Register ("setErrorStatus", "(ILcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/PduException;)V", "GetSetErrorStatus_ILcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_PduException_Handler")]
		protected virtual unsafe void SetErrorStatus (int err, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.PduException? exc)
		{
			// Picks the two-argument Java setErrorStatus by its signature. PduException is a Java
			// throwable, so it is cast to Java.Lang.Throwable to reach its handle. It may be null.
			const string __id = "setErrorStatus.(ILcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/PduException;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (err);
				__args [1] = new JniArgumentValue ((exc == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) exc).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps exc alive until the call returns, since only its handle was passed.
				GC.KeepAlive (exc);
			}
		}

		static Delegate cb_setMsgType_B;
#pragma warning disable 0169
		static Delegate GetSetMsgType_BHandler ()
		{
			if (cb_setMsgType_B == null)
				cb_setMsgType_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_V) n_SetMsgType_B);
			return cb_setMsgType_B;
		}

		/// <summary>
		/// type arrives as a signed byte. Every value from -128 to 127 passes through to SetMsgType
		/// unchanged.
		/// </summary>
		static void n_SetMsgType_B (IntPtr jnienv, IntPtr native__this, sbyte type)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetMsgType (type);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='setMsgType' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("setMsgType", "(B)V", "GetSetMsgType_BHandler")]
		protected virtual unsafe void SetMsgType (sbyte type)
		{
			const string __id = "setMsgType.(B)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (type);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_toString_Z;
#pragma warning disable 0169
		static Delegate GetToString_ZHandler ()
		{
			if (cb_toString_Z == null)
				cb_toString_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_ToString_Z);
			return cb_toString_Z;
		}

		/// <summary>
		/// Callback for the Java toString(boolean), which is separate from the parameterless
		/// ToString inherited from Java.Lang.Object. The managed result goes back as a new local
		/// string.
		/// </summary>
		static IntPtr n_ToString_Z (IntPtr jnienv, IntPtr native__this, bool withRespVars)
		{
			Pdu __this = global::Java.Lang.Object.GetObject<Pdu> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ToString (withRespVars));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='Pdu']/method[@name='toString' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("toString", "(Z)Ljava/lang/String;", "GetToString_ZHandler")]
		protected virtual unsafe string? ToString (bool withRespVars)
		{
			// The bool becomes a JNI boolean argument. GetString releases the result's local
			// reference, and a null Java string comes back as null.
			const string __id = "toString.(Z)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (withRespVars);
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
