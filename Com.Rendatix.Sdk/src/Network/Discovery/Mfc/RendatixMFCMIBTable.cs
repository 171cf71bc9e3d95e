/*
 * Exposes a Java table class, a subclass of the device MIB query table, to .NET so managed code
 * can read the shared TABLE instance, create new instances and override how the table is filled.
 * Every member works through the single cached _members set, which resolves the Java class and
 * finds methods and fields by name and JNI signature. Calls from .NET to initializeTable go out
 * through InitializeTable. A Java-side call on a managed subclass comes back in through
 * n_InitializeTable_Ljava_util_HashMap_, which finds the managed peer and runs the override with
 * the Java map wrapped as a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Network.Discovery.Mfc {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCMIBTable", DoNotGenerateAcw=true)]
	public class RendatixMFCMIBTable : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryTable {
		/// <summary>
		/// Shared by every member: holds the JNI class reference for the Java name above and caches
		/// the method and field IDs that the string keys below look up.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCMIBTable", typeof (RendatixMFCMIBTable));

		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the invoke helpers which class declares these
		/// bindings. For a managed subclass, calls go non-virtually to this Java class, so an
		/// override that calls base does not re-enter itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override unsafe IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes over the
		/// given reference.
		/// </summary>
		protected RendatixMFCMIBTable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		/// <summary>
		/// Created once on first request and then reused, so the delegate handed to JNI is not
		/// rebuilt between calls.
		/// </summary>
		static Delegate cb_initializeTable_Ljava_util_HashMap_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the third argument of the Register attribute on InitializeTable.
		/// </summary>
		static Delegate GetInitializeTable_Ljava_util_HashMap_Handler ()
		{
			if (cb_initializeTable_Ljava_util_HashMap_ == null)
				cb_initializeTable_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitializeTable_Ljava_util_HashMap_);
			return cb_initializeTable_Ljava_util_HashMap_;
		}

		static void n_InitializeTable_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_table)
		{
			// DoNotTransfer: both handles belong to the Java caller's frame, so neither the peer
			// lookup nor the map wrapper may delete them.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCMIBTable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java HashMap is wrapped rather than rebuilt, so entries the override adds land
			// in the map the Java caller passed.
			var table = global::Android.Runtime.JavaDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>.FromJniHandle (native_table, JniHandleOwnership.DoNotTransfer)!;
			__this.InitializeTable (table);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCMIBTable']/constructor[@name='RendatixMFCMIBTable' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RendatixMFCMIBTable () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the runtime is building this peer for a Java object that
			// already exists, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance makes the Java object and SetHandle takes over its local
				// reference before FinishCreateInstance completes construction, so callbacks made
				// during construction already find this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCMIBTable']/method[@name='initializeTable' and count(parameter)=1 and parameter[1][@type='java.util.HashMap&lt;java.lang.String, com.rendatix.sdk.common.socket.devicemanagement.mib.DeviceMIBQueryObject&gt;']]"
		[Register ("initializeTable", "(Ljava/util/HashMap;)V", "GetInitializeTable_Ljava_util_HashMap_Handler")]
		protected override unsafe void InitializeTable (global::System.Collections.Generic.IDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>? table)
		{
			// A null table becomes a Java null.
			IntPtr native_table = global::Android.Runtime.JavaDictionary<string, global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Mib.DeviceMIBQueryObject>.ToLocalJniHandle (table);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_table);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("initializeTable.(Ljava/util/HashMap;)V", this, __args);
			} finally {
				// The local reference is freed even if the Java call throws. KeepAlive keeps the
				// dictionary from being collected while Java may still use its handle.
				JNIEnv.DeleteLocalRef (native_table);
				GC.KeepAlive (table);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCMIBTable']/field[@name='TABLE']"
		[Register ("TABLE")]
		public static global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCMIBTable Table {
			get {
				// Read through JNI on every access and not cached, so a change to the Java static
				// field shows on the next read.
				const string __id = "TABLE.Lcom/rendatix/sdk/network/discovery/mfc/RendatixMFCMIBTable;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				// The returned peer takes over the field's local reference. A null Java field
				// gives null despite the non-nullable type.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCMIBTable> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}
}
