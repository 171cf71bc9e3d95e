/*
 * Binds a Java network discovery class that is built from a list of broadcast addresses and turns
 * a device IP address into a connector descriptor. The two overridable hooks, the initial device
 * filter and the Wi-Fi descriptor factory, each have two paths. A property or method calls the
 * Java implementation, and a static n_ callback lets Java reach a managed override. Both paths
 * share the cached _members table and the same JNI signatures. A change to a Java signature must
 * therefore be matched in both the Register attributes and the __id strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Network.Discovery.Mfc {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCNetworkConnectorDiscovery", DoNotGenerateAcw=true)]
	public class RendatixMFCNetworkConnectorDiscovery : global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery {
		/// <summary>
		/// Caches the Java class and its method IDs, keyed by the name-and-signature strings used
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCNetworkConnectorDiscovery", typeof (RendatixMFCNetworkConnectorDiscovery));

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
		/// Activation constructor: wraps a Java discovery object that already exists, taking or
		/// sharing its reference as transfer says.
		/// </summary>
		protected RendatixMFCNetworkConnectorDiscovery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkConnectorDiscovery']/constructor[@name='RendatixMFCNetworkConnectorDiscovery' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe RendatixMFCNetworkConnectorDiscovery (global::System.Collections.Generic.IList<string?>? broadcastAddresses) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the runtime is building this peer for a
			// Java-created object, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The list goes to Java as a local reference to a java.util.List. A null list is
			// passed as a Java null.
			IntPtr native_broadcastAddresses = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (broadcastAddresses);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_broadcastAddresses);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// KeepAlive holds the managed list until the Java constructor has returned,
				// because Java may still read through the handle made from it.
				JNIEnv.DeleteLocalRef (native_broadcastAddresses);
				GC.KeepAlive (broadcastAddresses);
			}
		}

		/// <summary>
		/// Built on first request. The static field keeps the delegate reachable for as long as JNI
		/// may call it.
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
		/// Entered from Java when getInitialDeviceFilter runs on a managed subclass. It finds the
		/// peer, reads the managed property and returns the list as a new local reference for
		/// Java's return value. A null list returns a Java null.
		/// </summary>
		static IntPtr n_GetInitialDeviceFilter (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCNetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
		/// Copies the incoming string into .NET without taking over the caller's reference. A Java
		/// null still arrives as null despite the null-forgiving operator.
		/// </summary>
		static IntPtr n_CreateWifiConnectorDescriptor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ipAddress)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCNetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? ipAddress = global::Android.Runtime.JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			// The descriptor is returned as a local reference that the Java caller owns. A null
			// descriptor becomes a Java null.
			return JNIEnv.ToLocalJniHandle (__this.CreateWifiConnectorDescriptor (ipAddress!));
		}
#pragma warning restore 0169

		protected override unsafe IList<string?>? InitialDeviceFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkConnectorDiscovery']/method[@name='getInitialDeviceFilter' and count(parameter)=0]"
			[Register ("getInitialDeviceFilter", "()Ljava/util/List;", "GetGetInitialDeviceFilterHandler")]
			get {
				const string __id = "getInitialDeviceFilter.()Ljava/util/List;";
				try {
					// The argument pointer is null because the Java method takes no parameters.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// A JavaList takes over the returned local reference and works on the Java
					// list directly. A Java null gives null.
					return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkConnectorDiscovery']/method[@name='createWifiConnectorDescriptor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createWifiConnectorDescriptor", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;", "GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler")]
		protected override unsafe global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor? CreateWifiConnectorDescriptor (string? ipAddress)
		{
			const string __id = "createWifiConnectorDescriptor.(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;";
			// A local string made for each call and freed in finally whether or not the call
			// throws.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ipAddress);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Typed as the general descriptor. TransferLocalRef lets the returned wrapper own
				// the reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ipAddress);
			}
		}
	}
}
