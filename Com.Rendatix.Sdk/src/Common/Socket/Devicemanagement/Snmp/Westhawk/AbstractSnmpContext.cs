/*
 * Exposes a Java SNMP context class to managed code as an abstract peer. Calls made from C# go
 * over JNI to the Java methods whose names and signatures appear in each Register attribute. Calls
 * that Java makes into a managed subclass come back through the static n_ callbacks. Each Register
 * attribute names a Get...Handler method, which builds a delegate around its n_ callback on first
 * request and caches it in a static field. The abstract members (Version, ProcessIncomingMessage,
 * EncodePacket) have no body here; the internal invoker subclass at the end supplies them by
 * calling Java. Both classes resolve every member through a static _members table bound to the
 * Java class name.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AbstractSnmpContext", DoNotGenerateAcw=true)]
	public abstract class AbstractSnmpContext : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFace
	{

		/// <summary>
		/// Holds the wrapped delegate for getMaxRecvSize; it stays null until the runtime first
		/// asks for the handler.
		/// </summary>
		static Delegate cb_getMaxRecvSize;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the MaxRecvSize getter names this method. The runtime calls it
		/// when binding a managed override, so that Java calls to getMaxRecvSize reach
		/// n_GetMaxRecvSize.
		/// </summary>
		static Delegate GetGetMaxRecvSizeHandler ()
		{
			// Builds the delegate only when none is cached; later calls return the stored one.
			if (cb_getMaxRecvSize == null)
				cb_getMaxRecvSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxRecvSize);
			return cb_getMaxRecvSize;
		}

		/// <summary>
		/// Java-to-managed entry for getMaxRecvSize. It resolves the managed peer of the Java
		/// this-reference without taking ownership, because that reference belongs to the calling
		/// Java frame. It then returns what the managed getter yields, so an override decides the
		/// value.
		/// </summary>
		static int n_GetMaxRecvSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxRecvSize;
		}
#pragma warning restore 0169

		static Delegate cb_setMaxRecvSize_I;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the getter handler, but for the setter's void, one-int delegate
		/// shape.
		/// </summary>
		static Delegate GetSetMaxRecvSize_IHandler ()
		{
			if (cb_setMaxRecvSize_I == null)
				cb_setMaxRecvSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxRecvSize_I);
			return cb_setMaxRecvSize_I;
		}

		/// <summary>
		/// Entry for setMaxRecvSize(int). The int arrives as a plain JNI value, needs no
		/// conversion, and is assigned through the managed setter so that an override sees it.
		/// </summary>
		static void n_SetMaxRecvSize_I (IntPtr jnienv, IntPtr native__this, int no)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaxRecvSize = no;
		}
#pragma warning restore 0169

		static Delegate cb_getVersion;
#pragma warning disable 0169
		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVersion);
			return cb_getVersion;
		}

		/// <summary>
		/// Entry for getVersion. Version is abstract, so the value comes from whichever override
		/// the managed runtime type supplies.
		/// </summary>
		static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Version;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the two-argument ProcessIncomingMessage callback; the long name
		/// spells out the Java parameter types from its JNI signature.
		/// </summary>
		static Delegate cb_ProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_;
#pragma warning disable 0169
		static Delegate GetProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_Handler ()
		{
			if (cb_ProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_ == null)
				cb_ProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_);
			return cb_ProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_;
		}

		/// <summary>
		/// Both object arguments are turned into managed wrappers with DoNotTransfer, so the Java
		/// references stay with the caller. A zero handle yields a null wrapper, which reaches the
		/// override as null.
		/// </summary>
		static void n_ProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnDecoder p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnDecoder> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.ByteArrayInputStream p1 = global::Java.Lang.Object.GetObject<global::Java.IO.ByteArrayInputStream> (native_p1, JniHandleOwnership.DoNotTransfer);
			// ProcessIncomingMessage is protected and abstract, so this callback is the only path
			// shown by which Java reaches the managed implementation.
			__this.ProcessIncomingMessage (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_addPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_;
#pragma warning disable 0169
		static Delegate GetAddPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_Handler ()
		{
			if (cb_addPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_ == null)
				cb_addPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_);
			return cb_addPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_;
		}

		/// <summary>
		/// Entry for addPdu. It wraps the Pdu argument, calls the managed AddPdu and returns its
		/// bool to Java as the JNI boolean result.
		/// </summary>
		static bool n_AddPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Pdu p = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Pdu> (native_p, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddPdu (p);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_decStart_Ljava_io_ByteArrayInputStream_;
#pragma warning disable 0169
		static Delegate GetDecStart_Ljava_io_ByteArrayInputStream_Handler ()
		{
			if (cb_decStart_Ljava_io_ByteArrayInputStream_ == null)
				cb_decStart_Ljava_io_ByteArrayInputStream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DecStart_Ljava_io_ByteArrayInputStream_);
			return cb_decStart_Ljava_io_ByteArrayInputStream_;
		}

		static void n_DecStart_Ljava_io_ByteArrayInputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native__in)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.ByteArrayInputStream @in = global::Java.Lang.Object.GetObject<global::Java.IO.ByteArrayInputStream> (native__in, JniHandleOwnership.DoNotTransfer);
			__this.DecStart (@in);
		}
#pragma warning restore 0169

		static Delegate cb_encodePacket_BIIILjava_util_Enumeration_;
#pragma warning disable 0169
		static Delegate GetEncodePacket_BIIILjava_util_Enumeration_Handler ()
		{
			if (cb_encodePacket_BIIILjava_util_Enumeration_ == null)
				cb_encodePacket_BIIILjava_util_Enumeration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, int, int, int, IntPtr, IntPtr>) n_EncodePacket_BIIILjava_util_Enumeration_);
			return cb_encodePacket_BIIILjava_util_Enumeration_;
		}

		/// <summary>
		/// Entry for encodePacket. The Java byte arrives as sbyte because Java bytes are signed,
		/// the three ints pass through unchanged, and the Enumeration is wrapped through its
		/// interface type.
		/// </summary>
		static IntPtr n_EncodePacket_BIIILjava_util_Enumeration_ (IntPtr jnienv, IntPtr native__this, sbyte p0, int p1, int p2, int p3, IntPtr native_p4)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.IEnumeration p4 = global::Java.Lang.Object.GetObject<global::Java.Util.IEnumeration> (native_p4, JniHandleOwnership.DoNotTransfer);
			// Copies the managed byte[] returned by the override into a new Java byte array; Java
			// receives the handle of that new array.
			IntPtr __ret = JNIEnv.NewArray (__this.EncodePacket (p0, p1, p2, p3, p4));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_removePdu_I;
#pragma warning disable 0169
		static Delegate GetRemovePdu_IHandler ()
		{
			if (cb_removePdu_I == null)
				cb_removePdu_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_RemovePdu_I);
			return cb_removePdu_I;
		}

		/// <summary>
		/// Entry for removePdu(int); it forwards the id and returns the managed result as the Java
		/// boolean.
		/// </summary>
		static bool n_RemovePdu_I (IntPtr jnienv, IntPtr native__this, int rid)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AbstractSnmpContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemovePdu (rid);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds every member lookup in this class to the Java class, identified by its
		/// slash-separated JNI name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AbstractSnmpContext", typeof (AbstractSnmpContext));

		/// <summary>
		/// Raw JNI handle of the Java class, for internal code that needs the class reference
		/// directly.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared member table to base-class plumbing, so methods are resolved against
		/// this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Handle of the same Java class that ThresholdType pairs with.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			// The managed type registered in _members for this Java class.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer says whether the wrapper takes over the given
		/// reference. The invoker's constructor passes through here.
		/// </summary>
		protected AbstractSnmpContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/constructor[@name='AbstractSnmpContext' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		protected unsafe AbstractSnmpContext () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java no-argument constructor.
			const string __id = "()V";

			// A non-zero handle means a Java instance already exists for this object, as when Java
			// created it first and the managed peer is being attached. Returning here avoids
			// making a second Java instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the runtime type so that a managed subclass is created through its own Java
			// peer class; the Java class bound here is abstract.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Stores the new reference as this wrapper's handle and takes over the local reference
			// that StartCreateInstance returned.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Must follow SetHandle: it completes the Java instance creation against the handle
			// just stored.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Mirrors the constant fields of ISnmpContextBasisFace so they can be reached through this
		/// class. As C# consts, their values are copied into callers at build time and do not
		/// follow later changes on the Java side.
		/// </summary>
		public static class InterfaceConsts {
			// The following are fields from: Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFace

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/field[@name='MAXPDU']"
			[Register ("MAXPDU")]
			public const int Maxpdu = (int) 20;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/field[@name='MSS']"
			[Register ("MSS")]
			public const int Mss = (int) 1300;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/field[@name='version_id']"
			[Register ("version_id")]
			public const string VersionId = (string) @"@(#)$Id: SnmpContextBasisFace.java,v 3.3 2002/10/10 15:13:57 jsmith Exp $ Copyright Westhawk Ltd";
		}

		/// <summary>
		/// Read-only and abstract: subclasses supply the value, and Java reaches the override
		/// through GetGetVersionHandler.
		/// </summary>
		public abstract int Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()I", "GetGetVersionHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='ProcessIncomingMessage' and count(parameter)=2 and parameter[1]/@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnDecoder' and parameter[2]/@type='java.io.ByteArrayInputStream']"
		[Register ("ProcessIncomingMessage", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnDecoder;Ljava/io/ByteArrayInputStream;)V", "GetProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_Handler")]
		protected abstract void ProcessIncomingMessage (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnDecoder p0, global::Java.IO.ByteArrayInputStream p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='encodePacket' and count(parameter)=5 and parameter[1]/@type='byte' and parameter[2]/@type='int' and parameter[3]/@type='int' and parameter[4]/@type='int' and parameter[5]/@type='java.util.Enumeration']"
		[Register ("encodePacket", "(BIIILjava/util/Enumeration;)[B", "GetEncodePacket_BIIILjava_util_Enumeration_Handler")]
		public abstract byte[] EncodePacket (sbyte p0, int p1, int p2, int p3, global::Java.Util.IEnumeration p4);

		/// <summary>
		/// Virtual property backed by the Java getter and setter pair. A managed subclass may
		/// override either accessor; Java calls then come back through n_GetMaxRecvSize or
		/// n_SetMaxRecvSize_I.
		/// </summary>
		public virtual unsafe int MaxRecvSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='getMaxRecvSize' and count(parameter)=0]"
			[Register ("getMaxRecvSize", "()I", "GetGetMaxRecvSizeHandler")]
			get {
				const string __id = "getMaxRecvSize.()I";

				// No arguments, so null is passed for the argument array; the Java int result is
				// returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='setMaxRecvSize' and count(parameter)=1 and parameter[1]/@type='int']"
			[Register ("setMaxRecvSize", "(I)V", "GetSetMaxRecvSize_IHandler")]
			set {
				const string __id = "setMaxRecvSize.(I)V";

				// A single stack-allocated argument slot holds the new value; stackalloc is why
				// the property is marked unsafe.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='addPdu' and count(parameter)=1 and parameter[1]/@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.Pdu']"
		[Register ("addPdu", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/Pdu;)Z", "GetAddPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_Handler")]
		public virtual unsafe bool AddPdu (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Pdu p)
		{
			// Lookup key that joins the Java method name to its JNI signature; the trailing Z
			// marks a boolean result.
			const string __id = "addPdu.(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/Pdu;)Z";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null Pdu is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the Pdu wrapper alive until the call returns, so its Java reference is not
				// released while only the raw handle is in use.
				GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='decStart' and count(parameter)=1 and parameter[1]/@type='java.io.ByteArrayInputStream']"
		[Register ("decStart", "(Ljava/io/ByteArrayInputStream;)V", "GetDecStart_Ljava_io_ByteArrayInputStream_Handler")]
		public virtual unsafe void DecStart (global::Java.IO.ByteArrayInputStream @in)
		{
			// Key for the void decStart method, which takes one ByteArrayInputStream.
			const string __id = "decStart.(Ljava/io/ByteArrayInputStream;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null stream is sent as a zero handle; otherwise the wrapper's Java handle is
				// passed.
				__args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the stream wrapper until the Java call has finished with its handle.
				GC.KeepAlive (@in);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='removePdu' and count(parameter)=1 and parameter[1]/@type='int']"
		[Register ("removePdu", "(I)Z", "GetRemovePdu_IHandler")]
		public virtual unsafe bool RemovePdu (int rid)
		{
			// Only a primitive int is passed, so there is no wrapper to keep alive and no
			// try/finally.
			const string __id = "removePdu.(I)Z";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rid);
			// The boolean comes straight from the Java method's result.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

	}

	/// <summary>
	/// Concrete subclass used to wrap a Java instance of this abstract class when no managed
	/// subclass owns it. It shares the Java class name and fills in the abstract members by calling
	/// Java directly.
	/// </summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AbstractSnmpContext", DoNotGenerateAcw=true)]
	internal class AbstractSnmpContextInvoker : AbstractSnmpContext {

		/// <summary>
		/// This type only wraps existing Java references; it offers no way to create a fresh Java
		/// instance.
		/// </summary>
		public AbstractSnmpContextInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Its own member table, keyed to the invoker type, so ThresholdType reports the invoker
		/// rather than the abstract class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AbstractSnmpContext", typeof (AbstractSnmpContextInvoker));

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Overrides the abstract Version by calling getVersion through the abstract-method path,
		/// so the Java object's own implementation supplies the value.
		/// </summary>
		public override unsafe int Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()I", "GetGetVersionHandler")]
			get {
				const string __id = "getVersion.()I";

				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='ProcessIncomingMessage' and count(parameter)=2 and parameter[1]/@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnDecoder' and parameter[2]/@type='java.io.ByteArrayInputStream']"
		[Register ("ProcessIncomingMessage", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnDecoder;Ljava/io/ByteArrayInputStream;)V", "GetProcessIncomingMessage_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_AsnDecoder_Ljava_io_ByteArrayInputStream_Handler")]
		protected override unsafe void ProcessIncomingMessage (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnDecoder p0, global::Java.IO.ByteArrayInputStream p1)
		{
			// Key for the two-object void method, matching the Register attribute.
			const string __id = "ProcessIncomingMessage.(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnDecoder;Ljava/io/ByteArrayInputStream;)V";
			try {
				// Two argument slots, one per object; each null argument becomes a zero handle.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers stay alive until the Java call has finished.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AbstractSnmpContext']/method[@name='encodePacket' and count(parameter)=5 and parameter[1]/@type='byte' and parameter[2]/@type='int' and parameter[3]/@type='int' and parameter[4]/@type='int' and parameter[5]/@type='java.util.Enumeration']"
		[Register ("encodePacket", "(BIIILjava/util/Enumeration;)[B", "GetEncodePacket_BIIILjava_util_Enumeration_Handler")]
		public override unsafe byte[] EncodePacket (sbyte p0, int p1, int p2, int p3, global::Java.Util.IEnumeration p4)
		{
			const string __id = "encodePacket.(BIIILjava/util/Enumeration;)[B";
			try {
				// Five slots in Java parameter order: the byte, three ints and the Enumeration
				// handle.
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Object-returning call; the result is a local reference to a Java byte array.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// Copies the Java array into a managed byte[] and, because of TransferLocalRef,
				// releases the local reference after the copy.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Only p4 is an object, so it is the only argument kept alive.
				GC.KeepAlive (p4);
			}
		}

	}
}
