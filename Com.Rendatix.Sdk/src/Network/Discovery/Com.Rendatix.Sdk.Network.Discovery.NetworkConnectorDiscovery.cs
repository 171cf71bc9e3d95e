/*
 * Exposes a Java network discovery class as an abstract managed peer, and provides an internal
 * concrete wrapper for Java instances of it. The Discover, StartDiscover and StopDiscover calls,
 * and the DiscoveryTimeout read, go to Java as virtual calls through _members. InitialDeviceFilter
 * and CreateWifiConnectorDescriptor are abstract, so a managed subclass must implement them, and
 * Java reaches those implementations through the n_ callbacks that the Get...Handler methods
 * create on demand. NetworkConnectorDiscoveryInvoker supplies the abstract members by calling the
 * Java object's own methods. That makes a Java instance usable through this type even when no
 * managed subclass exists. Lists cross between the runtimes by conversion through JavaList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network.Discovery {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDiscovery']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/network/discovery/NetworkConnectorDiscovery", DoNotGenerateAcw=true)]
	public abstract class NetworkConnectorDiscovery : global::Com.Rendatix.Sdk.Common.ConnectorManager {
		/// <summary>
		/// Gives this class's own JNI class handle from _members, hiding the base
		/// ConnectorManager's value.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns this class's member table so Java calls made by inherited code resolve
			// against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Along with ThresholdType, identifies the bound Java class and managed type so the
			// runtime can tell this exact type from a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the reference.
		/// </summary>
		protected NetworkConnectorDiscovery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static table keyed by the JNI class name that caches method IDs looked up by the __id
		/// strings.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/network/discovery/NetworkConnectorDiscovery", typeof (NetworkConnectorDiscovery));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDiscovery']/constructor[@name='NetworkConnectorDiscovery' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe NetworkConnectorDiscovery (global::System.Collections.Generic.IList<string>? broadcastAddresses) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the Java object already exists, for example because Java created it and this peer
			// is being attached, no second one is built.
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed list into a Java java.util.List and returns a local reference to
			// it.
			var native_broadcastAddresses = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (broadcastAddresses);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_broadcastAddresses);
				// GetType() lets a managed subclass allocate its own Java counterpart class
				// instead of this abstract one.
				var __llrefval1 = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				// Set before the Java constructor runs so calls it makes into abstract members,
				// such as the filter or descriptor factory, reach this peer.
				SetHandle (__llrefval1.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// Frees the temporary Java list and keeps the managed list reachable until
				// construction has finished, even on failure.
				JNIEnv.DeleteLocalRef (native_broadcastAddresses);
				global::System.GC.KeepAlive (broadcastAddresses);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for the timeout callback, created by GetGetDiscoveryTimeoutHandler on
		/// first request.
		/// </summary>
		static Delegate? cb_getDiscoveryTimeout;
		/// <summary>
		/// Protected virtual, so a subclass may override it; the value is returned as Java gives
		/// it, with no conversion or unit change.
		/// </summary>
		protected virtual unsafe int DiscoveryTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDiscovery']/method[@name='getDiscoveryTimeout' and count(parameter)=0]"
			[Register ("getDiscoveryTimeout", "()I", "GetGetDiscoveryTimeoutHandler")]
			get {
				const string __id = "getDiscoveryTimeout.()I";
				try {
					// A virtual call, so an override of getDiscoveryTimeout in a Java subclass
					// takes effect.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

		static Delegate GetGetDiscoveryTimeoutHandler ()
		{
			if (cb_getDiscoveryTimeout is null)
				cb_getDiscoveryTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDiscoveryTimeout);
			return cb_getDiscoveryTimeout;
		}

		static int n_GetDiscoveryTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Lets Java read a managed override of DiscoveryTimeout; the int passes through
			// unchanged.
			return __this.DiscoveryTimeout;
		}

#pragma warning disable 0169
		static Delegate? cb_getInitialDeviceFilter;
		
		 /// <summary>
		 /// Every concrete subclass must supply this list; Java fetches it through
		 /// n_GetInitialDeviceFilter.
		 /// </summary>
		 protected
#pragma warning restore 0169
		abstract global::System.Collections.Generic.IList<string>? InitialDeviceFilter { [Register ("getInitialDeviceFilter", "()Ljava/util/List;", "GetGetInitialDeviceFilterHandler")] get; }
#pragma warning disable 0169

		static Delegate GetGetInitialDeviceFilterHandler ()
		{
			if (cb_getInitialDeviceFilter is null)
				cb_getInitialDeviceFilter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInitialDeviceFilter);
			return cb_getInitialDeviceFilter;
		}

		static IntPtr n_GetInitialDeviceFilter (IntPtr jnienv, IntPtr native__this)
		{
		    // Converts the managed list returned by the subclass into a new Java list, returned as
		    // a local reference.
		    return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InitialDeviceFilter);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_createWifiConnectorDescriptor_Ljava_lang_String_;
		
		/// <summary>
		/// Abstract factory that subclasses implement to build a descriptor from a single string
		/// argument; Java reaches it through n_CreateWifiConnectorDescriptor_Ljava_lang_String_.
		/// </summary>
		[Register ("createWifiConnectorDescriptor", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;", "GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler")]
		 protected
#pragma warning restore 0169
		abstract unsafe
#pragma warning disable 0169
		  global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor?
		

		CreateWifiConnectorDescriptor (string? p0);
#pragma warning disable 0169

		static Delegate GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler ()
		{
			if (cb_createWifiConnectorDescriptor_Ljava_lang_String_ is null)
				cb_createWifiConnectorDescriptor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateWifiConnectorDescriptor_Ljava_lang_String_);
			return cb_createWifiConnectorDescriptor_Ljava_lang_String_;
		}

		static IntPtr n_CreateWifiConnectorDescriptor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string handle is borrowed from the JNI call, so DoNotTransfer leaves it for Java
			// to free.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the descriptor the managed implementation produced.
			return JNIEnv.ToLocalJniHandle( __this.CreateWifiConnectorDescriptor (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate? cb_discover;

		static Delegate GetDiscoverHandler ()
		{
			if (cb_discover is null)
				cb_discover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Discover);
			return cb_discover;
		}

		static IntPtr n_Discover (IntPtr jnienv, IntPtr native__this)
		{
		    // Converts the managed descriptor list from an overriding Discover into a Java list
		    // for the Java caller.
		    return global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Discover ());
		}

		static Delegate? cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_;

		static Delegate GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler ()
		{
			if (cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ is null)
				cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_);
			return cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_;
		}

		static void n_StartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener may be null, and it is passed to the managed StartDiscover as it
			// stands.
			global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener? listener = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.StartDiscover (listener);
		}

		static Delegate? cb_stopDiscover;

		static Delegate GetStopDiscoverHandler ()
		{
			if (cb_stopDiscover is null)
				cb_stopDiscover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopDiscover);
			return cb_stopDiscover;
		}

		static void n_StopDiscover (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopDiscover ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDiscovery']/method[@name='discover' and count(parameter)=0]"
		[Register ("discover", "()Ljava/util/List;", "GetDiscoverHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> Discover ()
		{
			const string __id = "discover.()Ljava/util/List;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// FromJniHandle takes over the returned local reference and wraps the Java list as
				// a managed IList.
				return global::Android.Runtime.JavaList<Com.Rendatix.Sdk.Common.ConnectorDescriptor>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDiscovery']/method[@name='startDiscover' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorManager.OnDiscoverConnectorListener']]"
		[Register ("startDiscover", "(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V", "GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler")]
		public override unsafe void StartDiscover (global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener? listener)
		{
			const string __id = "startDiscover.(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// The listener interface is cast to Java.Lang.Object to read its JNI handle, which
				// requires it to be a Java-backed object; null becomes a null reference.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener alive until Java has received it; afterwards Java holds its
				// own reference if it keeps the listener.
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery']/class[@name='NetworkConnectorDiscovery']/method[@name='stopDiscover' and count(parameter)=0]"
		[Register ("stopDiscover", "()V", "GetStopDiscoverHandler")]
		public override unsafe void StopDiscover ()
		{
			const string __id = "stopDiscover.()V";
			try {
				// Takes no arguments, so nothing needs cleanup.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
	}

	/// <summary>
	/// Registered for the same Java class, so this concrete type can wrap Java instances of the
	/// abstract class.
	/// </summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/network/discovery/NetworkConnectorDiscovery", DoNotGenerateAcw=true)]
	internal class NetworkConnectorDiscoveryInvoker : NetworkConnectorDiscovery {
		public NetworkConnectorDiscoveryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
		}

		/// <summary>
		/// A separate table whose managed type is the invoker, so ThresholdType reports
		/// NetworkConnectorDiscoveryInvoker for wrapped instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/discovery/NetworkConnectorDiscovery", typeof (NetworkConnectorDiscoveryInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected override unsafe global::System.Collections.Generic.IList<string>? InitialDeviceFilter {
			[Register ("getInitialDeviceFilter", "()Ljava/util/List;", "GetGetInitialDeviceFilterHandler")]
			get {
				const string __id = "getInitialDeviceFilter.()Ljava/util/List;";
				try {
					// InvokeAbstractObjectMethod calls the Java object's own
					// getInitialDeviceFilter, since there is no managed implementation to fall
					// back on.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Takes over the returned local reference and exposes the Java list as a
					// managed IList of strings.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[Register ("createWifiConnectorDescriptor", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;", "GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler")]
		protected override unsafe
		 global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor?
		

		CreateWifiConnectorDescriptor (string? p0)
		{
			const string __id = "createWifiConnectorDescriptor.(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;";
			// Local Java string for the argument, deleted in the finally block once the call
			// returns.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// Wraps the returned descriptor handle, taking over its local reference.
				return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

}
