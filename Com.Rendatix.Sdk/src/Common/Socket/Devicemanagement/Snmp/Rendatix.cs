/*
 * Wraps the Java classes SnmpClient, SnmpRequest and SnmpResult, with its nested SnmpState enum,
 * for C# through JNI. Public members find their Java counterpart in the class's static _members
 * table by a name-and-signature string and convert results back to managed objects. Each static n_
 * method carries a Java call on a managed subclass into the C# virtual member, through a delegate
 * that its Get...Handler method builds once and caches. A caller fills an SnmpRequest with
 * varbinds and passes it to SnmpClient.RequestGet, getting back an SnmpResult whose fields are
 * read and written directly on the Java object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp {
/// <summary>
/// The Register attribute ties this managed type to the named Java class. DoNotGenerateAcw marks it
/// as a wrapper over an existing Java type rather than a new Java class.
/// </summary>
[global::Android.Runtime.RegisterAttribute("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpClient", DoNotGenerateAcw=true)]
public class SnmpClient : global::Com.Rendatix.Sdk.Common.Socket.SocketClient {

	/// <summary>
	/// Returns the JNI class handle held by _members. The new modifier hides the base
	/// SocketClient's class_ref, so code in this type resolves to SnmpClient's own Java class.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Hands the base Java.Lang.Object machinery this class's member table, so every signature
		// lookup resolves against SnmpClient's Java class and not the base class's.
		get { return _members; }
	}


	[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		// Together with ThresholdType, tells the base object machinery which Java class and
		// managed type this wrapper level stands for.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when the runtime wraps a Java object that already exists. transfer says whether this
	/// wrapper takes over javaReference or leaves it to the caller.
	/// </summary>
	protected SnmpClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
	public unsafe SnmpClient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A subclass constructor may already have attached a Java peer through this chain.
		// Returning here keeps a second Java object from being created.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// Passing GetType() rather than typeof(SnmpClient) lets a managed subclass get an
			// instance of its own registered Java type.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef makes the wrapper take over the local reference, so no separate
			// delete is needed here.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishing only after SetHandle means that any callback the Java constructor makes
			// into managed code finds this object already linked.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	/// <summary>
	/// Caches the delegate Java uses to reach an overridden Type getter. It stays null until
	/// GetGetTypeHandler first runs.
	/// </summary>
	static Delegate cb_getType;
#pragma warning disable 0169
	/// <summary>
	/// Named as the connector in the Register attribute on Type's getter. The runtime calls it
	/// while binding native methods for a managed subclass, and it creates the delegate only once.
	/// </summary>
	static Delegate GetGetTypeHandler ()
	{
		if (cb_getType == null)
			cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetType);
		return cb_getType;
	}

	/// <summary>
	/// Java-to-managed entry for getType. It looks up the wrapper for native__this without taking
	/// ownership, reads the virtual Type so that a subclass override runs, and returns a fresh
	/// local handle for Java to consume.
	/// </summary>
	static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Type);
	}
#pragma warning restore 0169


	/// <summary>
	/// Calls Java getType virtually and wraps the returned enum object, taking over its local
	/// reference. The ! only silences the compiler, so a null from Java still comes through as
	/// null.
	/// </summary>
	public override unsafe global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType Type {
		[global::Android.Runtime.Register ("getType", "()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;", "GetGetTypeHandler")]
		get {
			const string __id = "getType.()Lcom/rendatix/sdk/common/socket/SocketClient$ProtocolType;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.SocketClient.ProtocolType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary>
	/// Caches the callback delegate for bind. It is built on the first call to the handler below.
	/// </summary>
	static Delegate cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_;
#pragma warning disable 0169
	static Delegate GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler ()
	{
		if (cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_ == null)
			cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Bind_Lcom_rendatix_sdk_common_socket_ISocket_);
		return cb_bind_Lcom_rendatix_sdk_common_socket_ISocket_;
	}

	/// <summary>
	/// Both references belong to the calling JNI frame, so both are wrapped with DoNotTransfer. The
	/// boolean result goes straight back to Java.
	/// </summary>
	static bool n_Bind_Lcom_rendatix_sdk_common_socket_ISocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_socket)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Rendatix.Sdk.Common.Socket.ISocket? socket = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.ISocket> (native_socket, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.Bind (socket);
		return __ret;
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("bind", "(Lcom/rendatix/sdk/common/socket/ISocket;)Z", "GetBind_Lcom_rendatix_sdk_common_socket_ISocket_Handler")]
	public override unsafe bool Bind (global::Com.Rendatix.Sdk.Common.Socket.ISocket? socket)
	{
		const string __id = "bind.(Lcom/rendatix/sdk/common/socket/ISocket;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((socket == null) ? IntPtr.Zero : ((global::Java.Lang.Object) socket).Handle);
			var __rsval = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rsval;
		} finally {
			// Keeps the socket wrapper reachable until the Java call has returned, so its handle
			// cannot be released while Java is still using it.
			GC.KeepAlive (socket);
		}
	}

	/// <summary>
	/// Caches the callback delegate for cancel. Like the others, it is created once and reused.
	/// </summary>
	static Delegate cb_cancel;
#pragma warning disable 0169
	static Delegate GetCancelHandler ()
	{
		if (cb_cancel == null)
			cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
		return cb_cancel;
	}

	/// <summary>
	/// Java-to-managed entry for cancel. It resolves the wrapper without taking ownership and runs
	/// the virtual Cancel, so a subclass override is honoured.
	/// </summary>
	static void n_Cancel (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.Cancel ();
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler")]
	public override unsafe void Cancel ()
	{
		const string __id = "cancel.()V";
		try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate cb_close;
#pragma warning disable 0169
	static Delegate GetCloseHandler ()
	{
		if (cb_close == null)
			cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
		return cb_close;
	}

	/// <summary>
	/// Java-to-managed entry for close. It follows the same pattern as n_Cancel.
	/// </summary>
	static void n_Close (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.Close ();
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
	public override unsafe void Close ()
	{
		const string __id = "close.()V";
		try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		} finally {
		}
	}

	static Delegate cb_requestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_II;
#pragma warning disable 0169
	static Delegate GetRequestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_IIHandler ()
	{
		if (cb_requestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_II == null)
			cb_requestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_RequestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_II);
		return cb_requestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_II;
	}

	/// <summary>
	/// timeout and tryCount arrive as plain ints and are passed through unchanged. The returned
	/// SnmpResult becomes a new local handle, or zero when RequestGet returns null.
	/// </summary>
	static IntPtr n_RequestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_II (IntPtr jnienv, IntPtr native__this, IntPtr native_request, int timeout, int tryCount)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest? request = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest> (native_request, JniHandleOwnership.DoNotTransfer)!;
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult __ret = __this.RequestGet (request, timeout, tryCount);
		return JNIEnv.ToLocalJniHandle (__ret);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("requestGet", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpRequest;II)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult;", "GetRequestGet_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_SnmpRequest_IIHandler")]
	public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult? RequestGet (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest? request, int timeout, int tryCount)
	{
		const string __id = "requestGet.(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpRequest;II)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
			__args [1] = new JniArgumentValue (timeout);
			__args [2] = new JniArgumentValue (tryCount);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps request reachable until Java returns, because only its raw handle was placed
			// in the argument array.
			GC.KeepAlive (request);
		}
	}

	/// <summary>
	/// Per-class table of Java members keyed by JNI name and signature. Every invocation in
	/// SnmpClient goes through it, and being static readonly it is created once for the type.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpClient", typeof (SnmpClient));
}
}

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp {
/// <summary>
/// Wrapper for the Java SnmpRequest. It is built through one of two constructors, filled through
/// AddVarbind, and serialised by MakePacket.
/// </summary>
[global::Android.Runtime.RegisterAttribute("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpRequest", DoNotGenerateAcw=true)]
public class SnmpRequest : global::Java.Lang.Object {

	/// <summary>
	/// Returns SnmpRequest's own JNI class handle and hides the inherited class_ref.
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
	/// Used when the runtime wraps an existing Java SnmpRequest. It creates no new Java object.
	/// </summary>
	protected SnmpRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
	public unsafe SnmpRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	[global::Android.Runtime.RegisterAttribute (".ctor", "(BIILjava/lang/String;)V", "")]
	public unsafe SnmpRequest (sbyte msg, int id, int ver, string com) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		// The Java string for com is made before the try block so that the finally can always
		// delete it. It must outlive both create calls, because both receive __args.
		IntPtr native_com = JNIEnv.NewString (com);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (msg);
			__args [1] = new JniArgumentValue (id);
			__args [2] = new JniArgumentValue (ver);
			__args [3] = new JniArgumentValue (native_com);
			var __o = _members.InstanceMethods.StartCreateInstance ("(BIILjava/lang/String;)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(BIILjava/lang/String;)V", this, __args);
		} finally {
			// Deletes the local string reference after construction. The Java object keeps its own
			// reference if it stored the value.
			JNIEnv.DeleteLocalRef (native_com);
		}
	}

	static Delegate cb_getCommunity;
#pragma warning disable 0169
	static Delegate GetGetCommunityHandler ()
	{
		if (cb_getCommunity == null)
			cb_getCommunity = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCommunity);
		return cb_getCommunity;
	}

	/// <summary>
	/// Java-to-managed entry for getCommunity. It returns a newly created Java string built from
	/// the virtual Community property.
	/// </summary>
	static IntPtr n_GetCommunity (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewString (__this.Community);
	}
#pragma warning restore 0169

	/// <summary>
	/// Each read calls Java getCommunity, and nothing is cached on the managed side. GetString with
	/// TransferLocalRef converts the string and then frees the local reference; the ! hides a
	/// possible null.
	/// </summary>
	public virtual unsafe string Community {
		[global::Android.Runtime.Register ("getCommunity", "()Ljava/lang/String;", "GetGetCommunityHandler")]
		get {
			const string __id = "getCommunity.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	static Delegate cb_addVarbind_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetAddVarbind_Ljava_lang_String_Handler ()
	{
		if (cb_addVarbind_Ljava_lang_String_ == null)
			cb_addVarbind_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddVarbind_Ljava_lang_String_);
		return cb_addVarbind_Ljava_lang_String_;
	}

	static void n_AddVarbind_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Converts the Java string without deleting it, because the reference belongs to Java's
		// calling frame.
		string? e = JNIEnv.GetString (native_e, JniHandleOwnership.DoNotTransfer)!;
		__this.AddVarbind (e);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("addVarbind", "(Ljava/lang/String;)V", "GetAddVarbind_Ljava_lang_String_Handler")]
	public virtual unsafe void AddVarbind (string? e)
	{
		const string __id = "addVarbind.(Ljava/lang/String;)V";
		IntPtr native_e = JNIEnv.NewString (e);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_e);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// Frees the local string reference even if the Java call throws.
			JNIEnv.DeleteLocalRef (native_e);
		}
	}

	static Delegate cb_addVarbind_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetAddVarbind_Ljava_util_List_Handler ()
	{
		if (cb_addVarbind_Ljava_util_List_ == null)
			cb_addVarbind_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddVarbind_Ljava_util_List_);
		return cb_addVarbind_Ljava_util_List_;
	}

	static void n_AddVarbind_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_elements)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Exposes the incoming java.util.List as an IList<string> so that the list overload of
		// AddVarbind can take it.
		global::System.Collections.Generic.IList<string>? elements = global::Android.Runtime.JavaList<string>.FromJniHandle (native_elements, JniHandleOwnership.DoNotTransfer)!;
		__this.AddVarbind (elements);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("addVarbind", "(Ljava/util/List;)V", "GetAddVarbind_Ljava_util_List_Handler")]
	public virtual unsafe void AddVarbind (global::System.Collections.Generic.IList<string>? elements)
	{
		const string __id = "addVarbind.(Ljava/util/List;)V";
		IntPtr native_elements = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (elements);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_elements);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_elements);
			GC.KeepAlive (elements);
		}
	}

	static Delegate cb_makePacket;
#pragma warning disable 0169
	static Delegate GetMakePacketHandler ()
	{
		if (cb_makePacket == null)
			cb_makePacket = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_MakePacket);
		return cb_makePacket;
	}

	static IntPtr n_MakePacket (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// NewArray turns the managed byte[] returned by MakePacket into a Java byte array for the
		// caller.
		return JNIEnv.NewArray (__this.MakePacket ());
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("makePacket", "()[B", "GetMakePacketHandler")]
	public virtual unsafe byte[]? MakePacket ()
	{
		const string __id = "makePacket.()[B";
		try {
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		} finally {
		}
	}

	/// <summary>
	/// Member table for SnmpRequest. Every call in this class resolves through it.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpRequest", typeof (SnmpRequest));
}
}

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp {
/// <summary>
/// Wrapper for the Java SnmpResult. Its data lives in Java instance fields: every property get or
/// set crosses JNI, and nothing is held on the managed side.
/// </summary>
[global::Android.Runtime.RegisterAttribute("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult", DoNotGenerateAcw=true)]
public class SnmpResult : global::Java.Lang.Object {
	[global::Android.Runtime.RegisterAttribute ("address")]
	public string? Address {
		get {
			const string __id = "address.Ljava/lang/String;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set  {
			const string __id = "address.Ljava/lang/String;";
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	[global::Android.Runtime.RegisterAttribute ("results")]
	public global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind>? Results {
		get {
			const string __id = "results.[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Android.Runtime.JavaArray<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set  {
			const string __id = "results.[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;";
			IntPtr native_value = global::Android.Runtime.JavaArray<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind>.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	[global::Android.Runtime.RegisterAttribute ("state")]
	public global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? State {
		get {
			const string __id = "state.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set  {
			const string __id = "state.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new Java.Interop.JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Returns SnmpResult's own JNI class handle and hides the inherited class_ref.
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
	/// Used when RequestGet or a field read wraps an existing Java SnmpResult.
	/// </summary>
	protected SnmpResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
	public unsafe SnmpResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	/// <summary>
	/// Member table for SnmpResult. Its instance-field lookups back Address, Results and State.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult", typeof (SnmpResult));

	/// <summary>
	/// Wrapper for the Java enum SnmpResult$SnmpState. The five values are exposed as static
	/// properties, and each one reads its Java static field on every access.
	/// </summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState", DoNotGenerateAcw=true)]
	public sealed class SnmpState : global::Java.Lang.Enum {

		[global::Android.Runtime.RegisterAttribute ("ErrorRequestCancel")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? ErrorRequestCancel {
			get {
				const string __id = "ErrorRequestCancel.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("ErrorRequestInvalid")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? ErrorRequestInvalid {
			get {
				const string __id = "ErrorRequestInvalid.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("ErrorRequestNoSuchName")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? ErrorRequestNoSuchName {
			get {
				const string __id = "ErrorRequestNoSuchName.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("ErrorRequestTimeout")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? ErrorRequestTimeout {
			get {
				const string __id = "ErrorRequestTimeout.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("SuccessRequest")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? SuccessRequest {
			get {
				const string __id = "SuccessRequest.Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the enum's own JNI class handle for use inside this nested type.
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
		/// Internal, so only the runtime wraps existing Java enum objects. Code outside the
		/// assembly cannot make new SnmpState values.
		/// </summary>
		internal SnmpState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState? ValueOf (string? name)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary Java string whether valueOf returns or throws.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState[]? Values ()
		{
			var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState;", null);
			return (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.SnmpResult.SnmpState));
		}

		/// <summary>
		/// Member table for the nested enum. It backs the static field reads and the two static
		/// methods above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/SnmpResult$SnmpState", typeof (SnmpState));
	}
}
}
