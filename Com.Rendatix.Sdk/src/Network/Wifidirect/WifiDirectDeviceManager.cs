/*
 * Wraps a Java Wi-Fi Direct device manager for .NET. Discovery, stopping discovery, connecting,
 * cancelling, disconnecting and reading the connection state each forward through JNI to the Java
 * method of the same name. Connect and Discover return nothing and instead pass listener handles
 * to Java, so any outcome is reported through those listeners. Construction creates the Java
 * object that every later call targets. Each overridable method also has a static n_ callback and
 * a lazily created delegate, so Java calls on a managed subclass reach the managed override.
 */
#pragma warning disable CS0612, CS0618, CS0108, CS1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Network.Wifidirect
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManager", DoNotGenerateAcw=true)]
	public class WifiDirectDeviceManager : global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface {
		/// <summary>
		/// A separate peer table for this Java class, so the methods declared here are looked up on
		/// it rather than on WifiDirectDeviceManagerInterface.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/wifidirect/WifiDirectDeviceManager", typeof (WifiDirectDeviceManager));


		/// <summary>
		/// Returns the handle of the Java class for this type, not of an instance; new hides the
		/// inherited member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Base-class code that asks for the peer table gets this class's table, so it sees the
		/// most derived bound Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle and managed type from this class's table, for use by the
		/// Java.Lang.Object base class.
		/// </summary>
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
		/// The runtime uses this constructor to wrap an existing Java instance; transfer decides
		/// who owns javaReference afterwards.
		/// </summary>
		protected WifiDirectDeviceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/constructor[@name='WifiDirectDeviceManager' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.network.wifidirect.WifiDirectNetworkController']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectNetworkController;)V", "")]
		public unsafe WifiDirectDeviceManager (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectNetworkController? controller) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means construction started from the Java side and this object is
			// already bound, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The parameter is nullable; a null controller is passed as a zero handle, and the
				// Java constructor decides how to handle it.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) controller)?.Handle ?? IntPtr.Zero);
				// SetHandle binds this wrapper before FinishCreateInstance runs the Java
				// constructor, so callbacks made during construction can find this object.
				// GetType() lets a managed subclass be created as its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/network/wifidirect/WifiDirectNetworkController;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/network/wifidirect/WifiDirectNetworkController;)V", this, __args);
			} finally {
				// Keeps the controller reachable until the Java constructor has returned.
				GC.KeepAlive (controller);
			}
		}

		/// <summary>
		/// Cached callback delegate, created on first request by
		/// GetGetWifiDirectConnectionStateHandler and reused afterwards.
		/// </summary>
		static Delegate? cb_getWifiDirectConnectionState;

		static IntPtr n_GetWifiDirectConnectionState (IntPtr jnienv, IntPtr native__this)
		{
			// Runs when Java reads the connection state from a managed subclass; the this
			// reference is borrowed, and the state goes back as a new local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.WifiDirectConnectionState);
		}

		static Delegate GetGetWifiDirectConnectionStateHandler ()
		{
			if (cb_getWifiDirectConnectionState == null)
				cb_getWifiDirectConnectionState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWifiDirectConnectionState);
			return cb_getWifiDirectConnectionState;
		}

		/// <summary>
		/// Every read calls getWifiDirectConnectionState over JNI with no managed caching, so two
		/// reads can differ; a Java null yields null.
		/// </summary>
		public virtual unsafe global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState? WifiDirectConnectionState {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='getWifiDirectConnectionState' and count(parameter)=0]"
			[Register ("getWifiDirectConnectionState", "()Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;", "GetGetWifiDirectConnectionStateHandler")]
			get {
				const string __id = "getWifiDirectConnectionState.()Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$ConnectionState;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.ConnectionState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_cancelConnect;

		static void n_CancelConnect (IntPtr jnienv, IntPtr native__this)
		{
			// Callback for cancelConnect; a void callback returns nothing, so no reference is
			// created.
			global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CancelConnect ();
		}

		static Delegate GetCancelConnectHandler ()
		{
			if (cb_cancelConnect == null)
				cb_cancelConnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelConnect);
			return cb_cancelConnect;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='cancelConnect' and count(parameter)=0]"
		[Register ("cancelConnect", "()V", "GetCancelConnectHandler")]
		public virtual unsafe void CancelConnect ()
		{
			// The method takes no arguments, so null is passed instead of an argument array.
			const string __id = "cancelConnect.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_connect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_;

		/// <summary>
		/// Callback for connect: info and listener are both borrowed from the Java caller and
		/// wrapped with DoNotTransfer before the managed Connect runs.
		/// </summary>
		static void n_Connect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var info = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo> (native_info, JniHandleOwnership.DoNotTransfer);
			var listener = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceConnectionListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.Connect (info, listener);
		}

		static Delegate GetConnect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_Handler ()
		{
			if (cb_connect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_ == null)
				cb_connect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Connect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_);
			return cb_connect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='connect' and count(parameter)=2 and parameter[1][@type='com.rendatix.sdk.network.wifidirect.WifiDirectInfo'] and parameter[2][@type='com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnDeviceConnectionListener']]"
		[Register ("connect", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectInfo;Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceConnectionListener;)V", "GetConnect_Lcom_rendatix_sdk_network_wifidirect_WifiDirectInfo_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceConnectionListener_Handler")]
		public virtual unsafe void Connect (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectInfo? info, global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceConnectionListener? listener)
		{
			const string __id = "connect.(Lcom/rendatix/sdk/network/wifidirect/WifiDirectInfo;Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceConnectionListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) info)?.Handle ?? IntPtr.Zero);
				// Each argument is cast to Java.Lang.Object to reach its handle. A null becomes a
				// zero handle, but a non-null listener that is not a Java.Lang.Object makes the
				// cast throw before any JNI call.
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) listener) == null ? IntPtr.Zero : ((global::Java.Lang.Object?) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps info and listener reachable until the Java connect call has returned.
				GC.KeepAlive (info);
				GC.KeepAlive (listener);
			}
		}

		static Delegate? cb_disconnect;

		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Disconnect ();
		}

		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Disconnect);
			return cb_disconnect;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			const string __id = "disconnect.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_discover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_;

		static void n_Discover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// Callback for discover: the listener is borrowed from the Java caller and passed to
			// the managed Discover.
			var __this = global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceQueryListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.Discover (listener);
		}

		static Delegate GetDiscover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_Handler ()
		{
			if (cb_discover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_ == null)
				cb_discover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Discover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_);
			return cb_discover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='discover' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.network.wifidirect.WifiDirectDeviceManagerInterface.OnDeviceQueryListener']]"
		[Register ("discover", "(Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceQueryListener;)V", "GetDiscover_Lcom_rendatix_sdk_network_wifidirect_WifiDirectDeviceManagerInterface_OnDeviceQueryListener_Handler")]
		public virtual unsafe void Discover (global::Com.Rendatix.Sdk.Network.Wifidirect.WifiDirectDeviceManagerInterface.IOnDeviceQueryListener? listener)
		{
			const string __id = "discover.(Lcom/rendatix/sdk/network/wifidirect/WifiDirectDeviceManagerInterface$OnDeviceQueryListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null and cast handling as the listener in Connect.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) listener) == null ? IntPtr.Zero : ((global::Java.Lang.Object?) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		static Delegate? cb_finalize;

		static void n_Finalize (IntPtr jnienv, IntPtr native__this)
		{
			// Callback for finalize, routing a Java call on a managed subclass to the managed
			// Finalize below.
			global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Finalize ();
		}

		static Delegate GetFinalizeHandler ()
		{
			if (cb_finalize == null)
				cb_finalize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Finalize);
			return cb_finalize;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='finalize' and count(parameter)=0]"
		[Register ("finalize", "()V", "GetFinalizeHandler")]
		public virtual unsafe void Finalize ()
		{
			// Forwards to the Java finalize method as an ordinary virtual JNI call with no
			// arguments.
			const string __id = "finalize.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_stopDiscovery;

		static void n_StopDiscovery (IntPtr jnienv, IntPtr native__this)
		{
			// Callback for stopDiscovery, routing a Java call on a managed subclass to the managed
			// StopDiscovery.
			global::Java.Lang.Object.GetObject<WifiDirectDeviceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StopDiscovery ();
		}

		static Delegate GetStopDiscoveryHandler ()
		{
			if (cb_stopDiscovery == null)
				cb_stopDiscovery = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopDiscovery);
			return cb_stopDiscovery;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.wifidirect']/class[@name='WifiDirectDeviceManager']/method[@name='stopDiscovery' and count(parameter)=0]"
		[Register ("stopDiscovery", "()V", "GetStopDiscoveryHandler")]
		public virtual unsafe void StopDiscovery ()
		{
			// Only the Java stopDiscovery call is made; what happens to a listener passed earlier
			// to Discover is decided on the Java side.
			const string __id = "stopDiscovery.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}
