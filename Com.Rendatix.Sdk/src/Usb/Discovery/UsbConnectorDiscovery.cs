/*
 * Binds a Java discovery class that extends ConnectorManager, so .NET code can list connectors in
 * one call or watch for them through a listener. The constructor creates the Java instance. After
 * that, Discover, StartDiscover and StopDiscover each call the Java method of the same name
 * through the shared _members cache. For each of these, a static n_ method and a lazily built,
 * cached delegate let Java route its calls into managed overrides. The result of Discover crosses
 * the boundary as a java.util.List: it is wrapped as a managed IList on the way in and converted
 * back to a Java list handle on the way out.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Usb.Discovery
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDiscovery']"
	[Register ("com/rendatix/sdk/usb/discovery/UsbConnectorDiscovery", DoNotGenerateAcw=true)]
	public class UsbConnectorDiscovery : global::Com.Rendatix.Sdk.Common.ConnectorManager {
		/// <summary>
		/// JNI cache keyed by this class's Java name, separate from the one ConnectorManager uses,
		/// so calls made here resolve against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/discovery/UsbConnectorDiscovery", typeof (UsbConnectorDiscovery));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of it.
		/// </summary>
		protected UsbConnectorDiscovery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDiscovery']/constructor[@name='UsbConnectorDiscovery' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe UsbConnectorDiscovery () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the no-argument Java constructor; with no arguments, null replaces the
			// argument array below.
			const string __id = "()V";

			// Skips creation when a Java instance is already bound, as with a wrapper built around
			// an existing reference.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Starts construction for the runtime type, binds the returned reference to this
			// wrapper with ownership, then completes construction; the handle must be set before
			// the finishing step.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		static Delegate? cb_discover;
#pragma warning disable 0169
		static Delegate GetDiscoverHandler ()
		{
			if (cb_discover == null)
				cb_discover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Discover);
			return cb_discover;
		}

		static IntPtr n_Discover (IntPtr jnienv, IntPtr native__this)
		{
			// JavaList.ToLocalJniHandle turns the managed list returned by the override into a
			// Java list local reference for the caller.
			var __this = Java.Lang.Object.GetObject<UsbConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>.ToLocalJniHandle (__this.Discover ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDiscovery']/method[@name='discover' and count(parameter)=0]"
		[Register ("discover", "()Ljava/util/List;", "GetDiscoverHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>? Discover ()
		{
			const string __id = "discover.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The java.util.List result is wrapped in a JavaList that takes ownership of the local
			// reference, so element reads go through JNI instead of working on a managed copy.
			return global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cache for the startDiscover callback delegate, filled the first time the handler below
		/// is requested.
		/// </summary>
		static Delegate? cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler ()
		{
			if (cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ == null)
				cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_);
			return cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_;
		}

		static void n_StartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			// Resolves the Java listener to its managed interface wrapper, so a managed override
			// of StartDiscover receives a usable object.
			var __this = Java.Lang.Object.GetObject<UsbConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var listener = Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.StartDiscover (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDiscovery']/method[@name='startDiscover' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorManager.OnDiscoverConnectorListener']]"
		[Register ("startDiscover", "(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V", "GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler")]
		public override unsafe void StartDiscover (global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener? listener)
		{
			const string __id = "startDiscover.(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener reaches Java as a null reference.
				__args [0] = new JniArgumentValue (listener is null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until the Java call returns.
				GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cache for the stopDiscover callback delegate.
		/// </summary>
		static Delegate? cb_stopDiscover;
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetStopDiscoverHandler ()
		{
			if (cb_stopDiscover == null)
				cb_stopDiscover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopDiscover);
			return cb_stopDiscover;
		}

		static void n_StopDiscover (IntPtr jnienv, IntPtr native__this)
		{
			// Java entry into the managed StopDiscover, which may be overridden; there are no
			// arguments to convert.
			var __this = Java.Lang.Object.GetObject<UsbConnectorDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopDiscover ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb.discovery']/class[@name='UsbConnectorDiscovery']/method[@name='stopDiscover' and count(parameter)=0]"
		[Register ("stopDiscover", "()V", "GetStopDiscoverHandler")]
		public override unsafe void StopDiscover ()
		{
			const string __id = "stopDiscover.()V";
			// Void virtual call with no arguments, so null replaces the argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
