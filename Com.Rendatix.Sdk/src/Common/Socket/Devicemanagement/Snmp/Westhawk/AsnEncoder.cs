/*
 * Binds a Java ASN encoder class so managed code can create one and call EncodePdu. EncodePdu
 * passes a signed byte, three ints and a Java Enumeration to Java and wraps the returned
 * AsnObject. A managed subclass that overrides EncodePdu is reached from Java through
 * GetEncodePdu_BIIILjava_util_Enumeration_Handler and its n_ callback, which unwraps the arguments
 * and returns a local reference to the result.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnEncoder']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnEncoder", DoNotGenerateAcw=true)]
	public class AsnEncoder : global::Java.Lang.Object {
		/// <summary>
		/// Every lookup in this class targets the Java AsnEncoder class by its JNI name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnEncoder", typeof (AsnEncoder));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java AsnEncoder reference under the given ownership rule.
		/// </summary>
		protected AsnEncoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnEncoder']/constructor[@name='AsnEncoder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AsnEncoder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle already set means Java created the instance first, so no second one is
			// made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Uses the runtime type so a managed subclass is created through its own Java peer
			// class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnEncoder']/method[@name='EncodePdu' and count(parameter)=5 and parameter[1]/@type='byte' and parameter[2]/@type='int' and parameter[3]/@type='int' and parameter[4]/@type='int' and parameter[5]/@type='java.util.Enumeration']"
		[Register ("EncodePdu", "(BIIILjava/util/Enumeration;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;", "GetEncodePdu_BIIILjava_util_Enumeration_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject EncodePdu (sbyte msg_type, int pduId, int errstat, int errind, global::Java.Util.IEnumeration ve) {
			// Key joining EncodePdu to its signature: one byte, three ints, an Enumeration, and an
			// AsnObject result.
			const string __id = "EncodePdu.(BIIILjava/util/Enumeration;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;";
			try {
					// Five slots in Java parameter order; msg_type is sbyte because Java bytes are
					// signed.
					JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (msg_type);
				__args [1] = new JniArgumentValue (pduId);
				__args [2] = new JniArgumentValue (errstat);
				__args [3] = new JniArgumentValue (errind);
				// A null ve is sent as a zero handle; the primitives need no conversion.
				__args [4] = new JniArgumentValue ((ve == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ve).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned AsnObject and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only ve is a managed wrapper, so it is the only argument kept alive for the
				// call.
				GC.KeepAlive (ve);
			}
		}

		static Delegate cb_EncodePdu_BIIILjava_util_Enumeration_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_EncodePdu_BIIILjava_util_Enumeration_ on first request and
		/// reuses it afterwards.
		/// </summary>
		static Delegate GetEncodePdu_BIIILjava_util_Enumeration_Handler ()
		{
			if (cb_EncodePdu_BIIILjava_util_Enumeration_ == null)
				cb_EncodePdu_BIIILjava_util_Enumeration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte, int, int, int, IntPtr, IntPtr>) n_EncodePdu_BIIILjava_util_Enumeration_);
			return cb_EncodePdu_BIIILjava_util_Enumeration_;
		}

		/// <summary>
		/// Entry for a managed override; the byte and int arguments arrive as plain JNI values and
		/// are passed straight through.
		/// </summary>
		static IntPtr n_EncodePdu_BIIILjava_util_Enumeration_ (IntPtr jnienv, IntPtr native__this, sbyte msg_type, int pduId, int errstat, int errind, IntPtr native_ve)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnEncoder __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnEncoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java Enumeration without taking the caller's reference.
			global::Java.Util.IEnumeration p4 = global::Java.Lang.Object.GetObject<global::Java.Util.IEnumeration> (native_ve, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the Java object behind the managed result.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EncodePdu (msg_type, pduId, errstat, errind, p4));
			return __ret;
		}
#pragma warning restore 0169

	}
}
