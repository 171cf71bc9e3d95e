/*
 * Binds a Java discovery class that is set up with a node name and a single broadcast address. It
 * exposes the same two hooks as the sibling discovery bindings: the initial device filter and the
 * Wi-Fi descriptor factory. Managed callers reach the Java versions through InitialDeviceFilter
 * and CreateWifiConnectorDescriptor. When a managed subclass overrides them, Java calls back
 * through the matching n_ methods, whose delegates are cached in static fields and found by the
 * handler names in the Register attributes. Strings cross JNI as local references that are
 * released once each call or constructor ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Network.Discovery.Mfc {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCNetworkNodeNameDiscovery", DoNotGenerateAcw=true)]
	public class RendatixMFCNetworkNodeNameDiscovery : global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery {
		/// <summary>
		/// Every JNI lookup in this class goes through this one instance. Its class name must match
		/// the Java name in the Register attribute above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCNetworkNodeNameDiscovery", typeof (RendatixMFCNetworkNodeNameDiscovery));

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
		/// Lets the invoke helpers tell a plain peer from a managed subclass. For a subclass, base
		/// calls such as base.InitialDeviceFilter go non-virtually to this Java class rather than
		/// back into the override.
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
		/// Used by the runtime to wrap an existing Java instance instead of constructing one.
		/// </summary>
		protected RendatixMFCNetworkNodeNameDiscovery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkNodeNameDiscovery']/constructor[@name='RendatixMFCNetworkNodeNameDiscovery' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe RendatixMFCNetworkNodeNameDiscovery (string? nodeName, string? broadcastAddress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Construction is skipped when the runtime is building this peer for a Java object
			// that already has a handle.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes its own local reference. A null name or address is passed as a
			// Java null.
			IntPtr native_nodeName = JNIEnv.NewString (nodeName);
			IntPtr native_broadcastAddress = JNIEnv.NewString (broadcastAddress);
			try {
				// The argument order must match the JNI signature: node name first, broadcast
				// address second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_nodeName);
				__args [1] = new JniArgumentValue (native_broadcastAddress);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				// SetHandle runs before FinishCreateInstance, so a Java constructor that calls the
				// overridden hooks finds this peer already bound.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both local strings are released after construction, whether it succeeded or
				// threw.
				JNIEnv.DeleteLocalRef (native_nodeName);
				JNIEnv.DeleteLocalRef (native_broadcastAddress);
			}
		}

		/// <summary>
		/// Cached delegate for getInitialDeviceFilter, shared by every instance of this class.
		/// </summary>
		static Delegate cb_getInitialDeviceFilter;
#pragma warning disable 0169
		static Delegate GetGetInitialDeviceFilterHandler ()
		{
			if (cb_getInitialDeviceFilter == null)
				cb_getInitialDeviceFilter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInitialDeviceFilter);
			return cb_getInitialDeviceFilter;
		}

		/// <summary>
		/// Java calls this when it needs the filter from a managed subclass. The managed result
		/// becomes a new local Java list reference for the caller.
		/// </summary>
		static IntPtr n_GetInitialDeviceFilter (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCNetworkNodeNameDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (__this.InitialDeviceFilter);
		}
#pragma warning restore 0169

		static Delegate cb_createWifiConnectorDescriptor_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler ()
		{
			if (cb_createWifiConnectorDescriptor_Ljava_lang_String_ == null)
				cb_createWifiConnectorDescriptor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateWifiConnectorDescriptor_Ljava_lang_String_);
			return cb_createWifiConnectorDescriptor_Ljava_lang_String_;
		}

		/// <summary>
		/// Both JNI handles stay owned by Java. Only a .NET copy of the address string is made
		/// before the override runs.
		/// </summary>
		static IntPtr n_CreateWifiConnectorDescriptor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ipAddress)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCNetworkNodeNameDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? ipAddress = global::Android.Runtime.JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			// The override's descriptor goes back as a local reference, and null gives a Java
			// null.
			return JNIEnv.ToLocalJniHandle (__this.CreateWifiConnectorDescriptor (ipAddress!));
		}
#pragma warning restore 0169

		protected override unsafe IList<string?>? InitialDeviceFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkNodeNameDiscovery']/method[@name='getInitialDeviceFilter' and count(parameter)=0]"
			[Register ("getInitialDeviceFilter", "()Ljava/util/List;", "GetGetInitialDeviceFilterHandler")]
			get {
				const string __id = "getInitialDeviceFilter.()Ljava/util/List;";
				try {
					// From a managed subclass this reaches the Java base implementation, not the
					// override.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes over the returned reference. A null Java list gives null.
					return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkNodeNameDiscovery']/method[@name='createWifiConnectorDescriptor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createWifiConnectorDescriptor", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;", "GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler")]
		protected override unsafe global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor? CreateWifiConnectorDescriptor (string? ipAddress)
		{
			const string __id = "createWifiConnectorDescriptor.(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;";
			// The address string is created for each call and deleted in the finally block.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ipAddress);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned peer owns the reference, and a Java null gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ipAddress);
			}
		}
	}
}
