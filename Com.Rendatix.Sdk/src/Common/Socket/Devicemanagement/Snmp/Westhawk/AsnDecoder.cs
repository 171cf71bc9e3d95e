/*
 * Binds a Java ASN decoder class so managed code can create one and call DecodeSNMP. DecodeSNMP
 * takes a byte stream and a community string and returns an AsnPduSequence wrapper. The
 * managed-to-Java path converts the Stream and string into Java objects, invokes the Java method
 * and wraps the result. A managed subclass that overrides DecodeSNMP is reached from Java through
 * the handler and its n_ callback, which convert in the opposite direction.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnDecoder']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnDecoder", DoNotGenerateAcw=true)]
	public class AsnDecoder : global::Java.Lang.Object {
		/// <summary>
		/// Every lookup in this class targets the Java AsnDecoder class by its JNI name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnDecoder", typeof (AsnDecoder));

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
		/// Wraps an existing Java AsnDecoder reference under the given ownership rule.
		/// </summary>
		protected AsnDecoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnDecoder']/constructor[@name='AsnDecoder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AsnDecoder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Skips creation when a Java instance is already attached to this object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the runtime type, so a managed subclass gets its own Java peer class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnDecoder']/method[@name='DecodeSNMP' and count(parameter)=2 and parameter[1]/@type='java.io.InputStream' and parameter[2]/@type='java.lang.String']"
		[Register ("DecodeSNMP", "(Ljava/io/InputStream;Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnPduSequence;", "GetDecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnPduSequence DecodeSNMP (global::System.IO.Stream @in, string community) {
			// The key spells out the Java InputStream and String parameters and the AsnPduSequence
			// return type.
			const string __id = "DecodeSNMP.(Ljava/io/InputStream;Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnPduSequence;";
			// Wraps the managed Stream in a Java InputStream and takes a local reference to it;
			// the finally block deletes that reference.
			var native__in = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (@in);
			// Copies the community string into a new Java string; its local reference is also
			// released in finally.
			IntPtr native_community = JNIEnv.NewString (community);
			try {
					// The two slots hold the converted stream and string handles, in Java
					// parameter order.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native__in);
				__args [1] = new JniArgumentValue (native_community);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnPduSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Local references are deleted even when the Java call throws, so repeated calls
				// do not pile them up in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native__in);
				JNIEnv.DeleteLocalRef (native_community);
				// Keeps the managed Stream reachable until its adapter has been used.
				GC.KeepAlive (@in);
			}
		}

		static Delegate cb_DecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named by DecodeSNMP's Register attribute; builds and caches the delegate for the
		/// callback below.
		/// </summary>
		static Delegate GetDecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_Handler ()
		{
			if (cb_DecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_ == null)
				cb_DecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_);
			return cb_DecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry for a managed override. The Java InputStream is viewed as a managed Stream and the
		/// Java string is copied to a managed string, both without taking ownership of the caller's
		/// references.
		/// </summary>
		static IntPtr n_DecodeSNMP_Ljava_io_InputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native__in, IntPtr native_community)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnDecoder __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnDecoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native__in, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_community, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference to the result's Java object as the JNI return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.DecodeSNMP (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

	}
}
