/*
 * Wraps a Java varbind class for .NET through JNI. Managed code can build a varbind from an object
 * id, a string id, a sequence or another varbind, optionally with a value, and can read back its
 * id and value. Each constructor returns early if a Java object is already attached. Otherwise it
 * marshals its arguments into a stack array, starts the Java constructor, takes ownership of the
 * returned reference and then finishes construction. The two getters call the Java methods
 * virtually, and static handler methods build cached delegates that let Java call back into
 * managed overrides, all resolved through the one shared member table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	/**
	 * Represents an SNMP variable binding (varbind) as a pair: Oid, Asn.1 Object
	 **/
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']"
	[Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind", DoNotGenerateAcw = true)]
	public class Varbind : Java.Lang.Object
	{
		/// <summary>
		/// Per-class lookup table for the Java class; every constructor and getter resolves its JNI
		/// method ids through it, so the class name here must match the Register attribute above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind", typeof (Varbind));

		/// <summary>
		/// Callback delegates, null until a handler method below first builds and caches them.
		/// </summary>
		static Delegate? cb_getOid;
		static Delegate? cb_getValue;

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared member table.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning the class-level table ties every instance call to this class's JNI
			// signatures.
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

		/// <summary>
		/// Wraps an existing Java reference instead of creating a Java object; transfer says
		/// whether this wrapper takes over that reference.
		/// </summary>
		protected Varbind (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObjectId']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;)V", "")]
		public unsafe Varbind (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? Oid)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so creating another one
			// would leave this wrapper pointing at only one of them; the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One stack slot per Java constructor parameter, so nothing has to be freed
				// afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null id is passed to Java as a null reference; how that is handled is up to
				// the Java constructor.
				__args [0] = new JniArgumentValue ((Oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) Oid).Handle);
				// StartCreateInstance allocates the Java object and returns a local reference.
				// SetHandle must take ownership of it before FinishCreateInstance runs the
				// constructor with the same arguments, so the Java side is bound to this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;)V", this, __args);
			} finally {
				// Keeps the argument wrapper reachable until the Java call has returned, so its
				// handle cannot be released while Java is reading it.
				GC.KeepAlive (Oid);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObjectId'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObject']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", "")]
		public unsafe Varbind (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? Oid, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? val)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, filled in the order of the JNI signature: id first, then value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((Oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) Oid).Handle);
				// A null value is likewise passed as a null Java reference.
				__args [1] = new JniArgumentValue ((val == null) ? IntPtr.Zero : ((global::Java.Lang.Object) val).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", this, __args);
			} finally {
				GC.KeepAlive (Oid);
				// Both wrappers must stay alive until Java has finished with their handles.
				GC.KeepAlive (val);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnSequence']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnSequence;)V", "")]
		public unsafe Varbind (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnSequence? vb)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The sequence's handle is passed straight through; a null sequence becomes a null
				// reference.
				__args [0] = new JniArgumentValue ((vb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) vb).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnSequence;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnSequence;)V", this, __args);
			} finally {
				GC.KeepAlive (vb);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.varbind']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;)V", "")]
		public unsafe Varbind (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind? @var)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Builds a new Java varbind from another one's handle; @var is used only because
				// var is a keyword.
				__args [0] = new JniArgumentValue ((@var == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @var).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/varbind;)V", this, __args);
			} finally {
				GC.KeepAlive (@var);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Varbind (string? Oid)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed string into a new Java string owned by this method; a null
			// string gives a zero handle.
			IntPtr native_Oid = JNIEnv.NewString (Oid);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_Oid);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The Java string is deleted here, after the constructor has used it, because this
				// method created it, unlike the wrapper arguments, which are only kept alive.
				JNIEnv.DeleteLocalRef (native_Oid);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/constructor[@name='varbind' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk.AsnObject']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", "")]
		public unsafe Varbind (string? Oid, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? val)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Same conversion as the single-string constructor; this local reference is released
			// in the finally block.
			IntPtr native_Oid = JNIEnv.NewString (Oid);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_Oid);
				// Second slot carries the value handle, or zero for null.
				__args [1] = new JniArgumentValue ((val == null) ? IntPtr.Zero : ((global::Java.Lang.Object) val).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_Oid);
				// The string reference is freed, while the value wrapper is only kept alive, since
				// its handle belongs to the wrapper.
				GC.KeepAlive (val);
			}
		}

		/// <summary>
		/// Named in the Register attribute on the Oid getter; builds the Java-to-managed delegate
		/// once and returns the cached one after that.
		/// </summary>
		static Delegate GetGetOidHandler ()
		{
			if (cb_getOid == null)
				cb_getOid = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetOid));
			return cb_getOid;
		}

		/// <summary>
		/// Called from Java. It finds the managed wrapper for the Java object without taking over
		/// its reference, then reads Oid, which may be a managed override. The result is returned
		/// as a new local reference.
		/// </summary>
		static IntPtr n_GetOid (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Oid);
		}

		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId? Oid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/method[@name='getOid' and count(parameter)=0]"
			[Register ("getOid", "()Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;", "GetGetOidHandler")]
			get {
				// The key joins the Java method name and its JNI signature, matching the Register
				// attribute.
				const string __id = "getOid.()Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId;";
				// A virtual call, so an override of getOid in a Java subclass is the one that
				// runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Takes ownership of the returned local reference and wraps it; a null Java result
				// becomes null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObjectId> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy caching as the id handler, for the delegate Java uses to reach n_GetValue.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetValue));
			return cb_getValue;
		}

		/// <summary>
		/// Same pattern as n_GetOid, but reads Value, so a managed override of Value answers Java's
		/// getValue calls.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Varbind> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Value);
		}

		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject? Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='varbind']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;", "GetGetValueHandler")]
			get {
				// Lookup key for getValue, built the same way as the id getter's.
				const string __id = "getValue.()Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject;";
				// Virtual call, so a Java subclass override of getValue is used.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned value and takes over its local reference; null stays null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
