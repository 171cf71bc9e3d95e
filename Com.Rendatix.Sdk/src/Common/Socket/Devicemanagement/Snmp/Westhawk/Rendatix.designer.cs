#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnUnsInteger", DoNotGenerateAcw=true)]
	public class AsnUnsInteger : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject {
		static Delegate? cb_getValue;
#pragma warning disable 0169
		static Delegate? cb_bytesToLong_arrayB;
		static Delegate? cb_toString;

		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AsnUnsInteger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']/constructor[@name='AsnUnsInteger' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Ljava/io/InputStream;I)V", "")]
		public unsafe AsnUnsInteger (global::System.IO.Stream? @in, int len) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_in = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_in);
				__args [1] = new JniArgumentValue (len);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;I)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;I)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_in);
				GC.KeepAlive (@in);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']/constructor[@name='AsnUnsInteger' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register (".ctor", "(J)V", "")]
		public unsafe AsnUnsInteger (long v) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			var __r = _members.InstanceMethods.StartCreateInstance ("(J)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']/constructor[@name='AsnUnsInteger' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='byte']]"
		[Register (".ctor", "(JB)V", "")]
		public unsafe AsnUnsInteger (long v, sbyte t) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (v);
			__args [1] = new JniArgumentValue (t);
			var __r = _members.InstanceMethods.StartCreateInstance ("(JB)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(JB)V", this, __args);
		}

		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetValue);
			return cb_getValue;
		}

		static long n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnUnsInteger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Value;
		}

		public unsafe virtual long Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()J", "GetGetValueHandler")]
			get {
				const string __id = "getValue.()J";
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
		}

		static Delegate GetBytesToLong_arrayBHandler ()
		{
			if (cb_bytesToLong_arrayB == null)
				cb_bytesToLong_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_BytesToLong_arrayB);
			return cb_bytesToLong_arrayB;
		}

		static long n_BytesToLong_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnUnsInteger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? data = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			long __ret = __this.BytesToLong (data);
			if (data != null)
				global::Android.Runtime.JNIEnv.CopyArray (data, native_data);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']/method[@name='bytesToLong' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("bytesToLong", "([B)J", "GetBytesToLong_arrayBHandler")]
		protected virtual unsafe long BytesToLong (byte[]? data)
		{
			IntPtr native_data = global::Android.Runtime.JNIEnv.NewArray (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				const string __id = "bytesToLong.([B)J";
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
			} finally {
				if (data != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_data, data);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				}
				GC.KeepAlive (data);
			}
		}

		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
			return cb_toString;
		}

		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnUnsInteger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ToString ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnUnsInteger']/method[@name='toString' and count(parameter)=0]"
		[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			const string __id = "toString.()Ljava/lang/String;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		new static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnUnsInteger", typeof (AsnUnsInteger));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='DecodingException']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/DecodingException", DoNotGenerateAcw=true)]
	public class DecodingException : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.PduException {

		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DecodingException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='DecodingException']/constructor[@name='DecodingException' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DecodingException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Throwable) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='DecodingException']/constructor[@name='DecodingException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe DecodingException (string? str) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Throwable) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_str);
			}
		}

		new static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/DecodingException", typeof (DecodingException));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='EncodingException']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/EncodingException", DoNotGenerateAcw=true)]
	public class EncodingException : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.PduException {

		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected EncodingException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='EncodingException']/constructor[@name='EncodingException' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe EncodingException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Throwable) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='EncodingException']/constructor[@name='EncodingException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe EncodingException (string? str) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Throwable) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_str);
			}
		}

		new static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/EncodingException", typeof (EncodingException));
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpConstants", DoNotGenerateAcw=true)]
	public abstract class SnmpConstants : Java.Lang.Object {

		internal SnmpConstants ()
		{
		}

		// The following are fields from: com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.SnmpConstants

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_APPLICATION']"
		[Register ("ASN_APPLICATION")]
		public const sbyte AsnApplication = (sbyte) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_BIT8']"
		[Register ("ASN_BIT8")]
		public const sbyte AsnBit8 = (sbyte) -128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_BIT_STR']"
		[Register ("ASN_BIT_STR")]
		public const sbyte AsnBitStr = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_BOOLEAN']"
		[Register ("ASN_BOOLEAN")]
		public const sbyte AsnBoolean = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_CONSTRUCTOR']"
		[Register ("ASN_CONSTRUCTOR")]
		public const sbyte AsnConstructor = (sbyte) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_CONTEXT']"
		[Register ("ASN_CONTEXT")]
		public const sbyte AsnContext = (sbyte) -128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_EXTENSION_ID']"
		[Register ("ASN_EXTENSION_ID")]
		public const sbyte AsnExtensionId = (sbyte) 31;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_INTEGER']"
		[Register ("ASN_INTEGER")]
		public const sbyte AsnInteger = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_LONG_LEN']"
		[Register ("ASN_LONG_LEN")]
		public const sbyte AsnLongLen = (sbyte) -128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_NULL']"
		[Register ("ASN_NULL")]
		public const sbyte AsnNull = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_OBJECT_ID']"
		[Register ("ASN_OBJECT_ID")]
		public const sbyte AsnObjectId = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_OCTET_STR']"
		[Register ("ASN_OCTET_STR")]
		public const sbyte AsnOctetStr = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_PRIMITIVE']"
		[Register ("ASN_PRIMITIVE")]
		public const sbyte AsnPrimitive = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_PRIVATE']"
		[Register ("ASN_PRIVATE")]
		public const sbyte AsnPrivate = (sbyte) -64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_SEQUENCE']"
		[Register ("ASN_SEQUENCE")]
		public const sbyte AsnSequence = (sbyte) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_SET']"
		[Register ("ASN_SET")]
		public const sbyte AsnSet = (sbyte) 17;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='ASN_UNIVERSAL']"
		[Register ("ASN_UNIVERSAL")]
		public const sbyte AsnUniversal = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='CONS_SEQ']"
		[Register ("CONS_SEQ")]
		public const sbyte ConsSeq = (sbyte) 48;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='COUNTER']"
		[Register ("COUNTER")]
		public const sbyte Counter = (sbyte) 65;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='COUNTER64']"
		[Register ("COUNTER64")]
		public const sbyte Counter64 = (sbyte) 70;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='GAUGE']"
		[Register ("GAUGE")]
		public const sbyte Gauge = (sbyte) 66;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='GETBULK_REQ_MSG']"
		[Register ("GETBULK_REQ_MSG")]
		public const sbyte GetbulkReqMsg = (sbyte) -91;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='GETNEXT_REQ_MSG']"
		[Register ("GETNEXT_REQ_MSG")]
		public const sbyte GetnextReqMsg = (sbyte) -95;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='GET_REQ_MSG']"
		[Register ("GET_REQ_MSG")]
		public const sbyte GetReqMsg = (sbyte) -96;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='GET_RPRT_MSG']"
		[Register ("GET_RPRT_MSG")]
		public const sbyte GetRprtMsg = (sbyte) -88;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='GET_RSP_MSG']"
		[Register ("GET_RSP_MSG")]
		public const sbyte GetRspMsg = (sbyte) -94;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='INFORM_REQ_MSG']"
		[Register ("INFORM_REQ_MSG")]
		public const sbyte InformReqMsg = (sbyte) -90;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='INTEGER']"
		[Register ("INTEGER")]
		public const sbyte Integer = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='IPADDRESS']"
		[Register ("IPADDRESS")]
		public const sbyte Ipaddress = (sbyte) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='NSAP_ADDRESS']"
		[Register ("NSAP_ADDRESS")]
		public const sbyte NsapAddress = (sbyte) 69;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='NULLOBJ']"
		[Register ("NULLOBJ")]
		public const sbyte Nullobj = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='OBJID']"
		[Register ("OBJID")]
		public const sbyte Objid = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='OPAQUE']"
		[Register ("OPAQUE")]
		public const sbyte Opaque = (sbyte) 68;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SET_REQ_MSG']"
		[Register ("SET_REQ_MSG")]
		public const sbyte SetReqMsg = (sbyte) -93;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_AUTHORIZATIONERR']"
		[Register ("SNMP_ERR_AUTHORIZATIONERR")]
		public const sbyte SnmpErrAuthorizationerr = (sbyte) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_BADVALUE']"
		[Register ("SNMP_ERR_BADVALUE")]
		public const sbyte SnmpErrBadvalue = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_COMMITFAILED']"
		[Register ("SNMP_ERR_COMMITFAILED")]
		public const sbyte SnmpErrCommitfailed = (sbyte) 14;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_DECODINGASN_EXC']"
		[Register ("SNMP_ERR_DECODINGASN_EXC")]
		public const sbyte SnmpErrDecodingasnExc = (sbyte) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_DECODINGPKTLNGTH_EXC']"
		[Register ("SNMP_ERR_DECODINGPKTLNGTH_EXC")]
		public const sbyte SnmpErrDecodingpktlngthExc = (sbyte) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_DECODING_EXC']"
		[Register ("SNMP_ERR_DECODING_EXC")]
		public const sbyte SnmpErrDecodingExc = (sbyte) 19;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_GENERR']"
		[Register ("SNMP_ERR_GENERR")]
		public const sbyte SnmpErrGenerr = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_INCONSISTENTNAME']"
		[Register ("SNMP_ERR_INCONSISTENTNAME")]
		public const sbyte SnmpErrInconsistentname = (sbyte) 18;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_INCONSISTENTVALUE']"
		[Register ("SNMP_ERR_INCONSISTENTVALUE")]
		public const sbyte SnmpErrInconsistentvalue = (sbyte) 12;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_NOACCESS']"
		[Register ("SNMP_ERR_NOACCESS")]
		public const sbyte SnmpErrNoaccess = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_NOCREATION']"
		[Register ("SNMP_ERR_NOCREATION")]
		public const sbyte SnmpErrNocreation = (sbyte) 11;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_NOERROR']"
		[Register ("SNMP_ERR_NOERROR")]
		public const sbyte SnmpErrNoerror = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_NOSUCHNAME']"
		[Register ("SNMP_ERR_NOSUCHNAME")]
		public const sbyte SnmpErrNosuchname = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_NOTWRITABLE']"
		[Register ("SNMP_ERR_NOTWRITABLE")]
		public const sbyte SnmpErrNotwritable = (sbyte) 17;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_READONLY']"
		[Register ("SNMP_ERR_READONLY")]
		public const sbyte SnmpErrReadonly = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_RESOURCEUNAVAILABLE']"
		[Register ("SNMP_ERR_RESOURCEUNAVAILABLE")]
		public const sbyte SnmpErrResourceunavailable = (sbyte) 13;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_TOOBIG']"
		[Register ("SNMP_ERR_TOOBIG")]
		public const sbyte SnmpErrToobig = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_UNDOFAILED']"
		[Register ("SNMP_ERR_UNDOFAILED")]
		public const sbyte SnmpErrUndofailed = (sbyte) 15;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_WRONGENCODING']"
		[Register ("SNMP_ERR_WRONGENCODING")]
		public const sbyte SnmpErrWrongencoding = (sbyte) 9;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_WRONGLENGTH']"
		[Register ("SNMP_ERR_WRONGLENGTH")]
		public const sbyte SnmpErrWronglength = (sbyte) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_WRONGTYPE']"
		[Register ("SNMP_ERR_WRONGTYPE")]
		public const sbyte SnmpErrWrongtype = (sbyte) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_ERR_WRONGVALUE']"
		[Register ("SNMP_ERR_WRONGVALUE")]
		public const sbyte SnmpErrWrongvalue = (sbyte) 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_AUTHFAIL']"
		[Register ("SNMP_TRAP_AUTHFAIL")]
		public const sbyte SnmpTrapAuthfail = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_COLDSTART']"
		[Register ("SNMP_TRAP_COLDSTART")]
		public const sbyte SnmpTrapColdstart = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_EGPNEIGHBORLOSS']"
		[Register ("SNMP_TRAP_EGPNEIGHBORLOSS")]
		public const sbyte SnmpTrapEgpneighborloss = (sbyte) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_ENTERPRISESPECIFIC']"
		[Register ("SNMP_TRAP_ENTERPRISESPECIFIC")]
		public const sbyte SnmpTrapEnterprisespecific = (sbyte) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_LINKDOWN']"
		[Register ("SNMP_TRAP_LINKDOWN")]
		public const sbyte SnmpTrapLinkdown = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_LINKUP']"
		[Register ("SNMP_TRAP_LINKUP")]
		public const sbyte SnmpTrapLinkup = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_TRAP_WARMSTART']"
		[Register ("SNMP_TRAP_WARMSTART")]
		public const sbyte SnmpTrapWarmstart = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_VAR_ENDOFMIBVIEW']"
		[Register ("SNMP_VAR_ENDOFMIBVIEW")]
		public const sbyte SnmpVarEndofmibview = (sbyte) -126;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_VAR_NOSUCHINSTANCE']"
		[Register ("SNMP_VAR_NOSUCHINSTANCE")]
		public const sbyte SnmpVarNosuchinstance = (sbyte) -127;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_VAR_NOSUCHOBJECT']"
		[Register ("SNMP_VAR_NOSUCHOBJECT")]
		public const sbyte SnmpVarNosuchobject = (sbyte) -128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_VERSION_1']"
		[Register ("SNMP_VERSION_1")]
		public const sbyte SnmpVersion1 = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_VERSION_2c']"
		[Register ("SNMP_VERSION_2c")]
		public const sbyte SNMPVERSION2c = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='SNMP_VERSION_3']"
		[Register ("SNMP_VERSION_3")]
		public const sbyte SnmpVersion3 = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='STRING']"
		[Register ("STRING")]
		public const sbyte String = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='TIMETICKS']"
		[Register ("TIMETICKS")]
		public const sbyte Timeticks = (sbyte) 67;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='TRPV2_REQ_MSG']"
		[Register ("TRPV2_REQ_MSG")]
		public const sbyte Trpv2ReqMsg = (sbyte) -89;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='TRP_REQ_MSG']"
		[Register ("TRP_REQ_MSG")]
		public const sbyte TrpReqMsg = (sbyte) -92;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='UINTEGER32']"
		[Register ("UINTEGER32")]
		public const sbyte Uinteger32 = (sbyte) 71;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']/field[@name='version_id']"
		[Register ("version_id")]
		public const string VersionId = @"@(#)$Id: SnmpConstants.java,v 3.5 2002/10/29 14:44:41 devuser Exp $ Copyright Westhawk Ltd";
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpConstants", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'SnmpConstants' type. This type will be removed in a future release.", true)]
	public abstract class SnmpConstantsConsts : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.SnmpConstants {

		private SnmpConstantsConsts ()
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpConstants", DoNotGenerateAcw=true)]
	internal class ISnmpConstantsInvoker : global::Java.Lang.Object, ISnmpConstants {

		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpConstants? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpConstants> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.SnmpConstants'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISnmpConstantsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpConstants", typeof (ISnmpConstantsInvoker));
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace", DoNotGenerateAcw=true)]
	public abstract class SnmpContextBasisFace : Java.Lang.Object {

		internal SnmpContextBasisFace ()
		{
		}

		// The following are fields from: com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.SnmpContextBasisFace

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/field[@name='MAXPDU']"
		[Register ("MAXPDU")]
		public const int Maxpdu = (int) 20;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/field[@name='MSS']"
		[Register ("MSS")]
		public const int Mss = (int) 1300;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/field[@name='version_id']"
		[Register ("version_id")]
		public const string VersionId = @"@(#)$Id: SnmpContextBasisFace.java,v 3.3 2002/10/10 15:13:57 devuser Exp $ Copyright Westhawk Ltd";
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'SnmpContextBasisFace' type. This type will be removed in a future release.", true)]
	public abstract class SnmpContextBasisFaceConsts : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.SnmpContextBasisFace {

		private SnmpContextBasisFaceConsts ()
		{
		}
	}
}
