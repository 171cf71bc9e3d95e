/*
 * Binds a Java discovery class that is set up with one broadcast address and a connector function
 * value. It has the same filter and descriptor hooks as the sibling discovery bindings, each
 * reachable from .NET through a property or method and from Java through a static n_ callback.
 * Strings and lists are turned into local references that are freed after each call. The function
 * is passed by the handle of its existing Java peer, so its lifetime is held with KeepAlive rather
 * than by deleting a reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Network.Discovery.Mfc {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCSpecificFunctionDeviceDiscovery", DoNotGenerateAcw=true)]
	public class RendatixMFCSpecificFunctionDeviceDiscovery : global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDiscovery {
		/// <summary>
		/// Holds the Java class reference and the cached constructor and method IDs for every
		/// member below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCSpecificFunctionDeviceDiscovery", typeof (RendatixMFCSpecificFunctionDeviceDiscovery));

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
		/// Tells the invoke helpers which Java class these bindings belong to, so calls made from a
		/// managed subclass reach this class's Java code and not the managed override.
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
		/// Activation constructor for a Java instance that already exists.
		/// </summary>
		protected RendatixMFCSpecificFunctionDeviceDiscovery (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCSpecificFunctionDeviceDiscovery']/constructor[@name='RendatixMFCSpecificFunctionDeviceDiscovery' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.rendatix.sdk.common.ConnectorDescriptor.Function']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)V", "")]
		public unsafe RendatixMFCSpecificFunctionDeviceDiscovery (string? broadcastAddress, global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? function) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set handle means the Java object was created first, so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			// Only the address needs a new local reference.
			IntPtr native_broadcastAddress = JNIEnv.NewString (broadcastAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_broadcastAddress);
				// A null function is sent as a Java null. Otherwise its peer handle is used as it
				// is, so it must not be deleted below.
				__args [1] = new JniArgumentValue ((function == null) ? IntPtr.Zero : ((global::Java.Lang.Object) function).Handle);
				// The JNI signature names the nested Function type with a dollar sign and must
				// match the Register attribute.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)V", this, __args);
			} finally {
				// The address reference is freed. The function's handle belongs to its peer, so
				// KeepAlive only stops that peer from being collected before the Java constructor
				// returns.
				JNIEnv.DeleteLocalRef (native_broadcastAddress);
				GC.KeepAlive (function);
			}
		}

		/// <summary>
		/// Made once and kept in this static field so JNI always holds a live delegate for the
		/// filter callback.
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
		/// Runs when Java asks a managed subclass for its initial filter. The override's list is
		/// returned as a local reference, or a Java null.
		/// </summary>
		static IntPtr n_GetInitialDeviceFilter (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCSpecificFunctionDeviceDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
		/// Entered from Java for createWifiConnectorDescriptor on a managed subclass. The address
		/// is copied without taking the caller's reference, and the override's result goes back as
		/// a local reference.
		/// </summary>
		static IntPtr n_CreateWifiConnectorDescriptor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ipAddress)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.Mfc.RendatixMFCSpecificFunctionDeviceDiscovery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? ipAddress = global::Android.Runtime.JNIEnv.GetString (native_ipAddress, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateWifiConnectorDescriptor (ipAddress!));
		}
#pragma warning restore 0169

		protected override unsafe IList<string?>? InitialDeviceFilter {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCSpecificFunctionDeviceDiscovery']/method[@name='getInitialDeviceFilter' and count(parameter)=0]"
			[Register ("getInitialDeviceFilter", "()Ljava/util/List;", "GetGetInitialDeviceFilterHandler")]
			get {
				const string __id = "getInitialDeviceFilter.()Ljava/util/List;";
				try {
					// Takes no arguments, hence the null argument pointer.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The JavaList wrapper owns the returned reference. A null result gives null.
					return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCSpecificFunctionDeviceDiscovery']/method[@name='createWifiConnectorDescriptor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createWifiConnectorDescriptor", "(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;", "GetCreateWifiConnectorDescriptor_Ljava_lang_String_Handler")]
		protected override unsafe global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor? CreateWifiConnectorDescriptor (string? ipAddress)
		{
			const string __id = "createWifiConnectorDescriptor.(Ljava/lang/String;)Lcom/rendatix/sdk/network/discovery/NetworkConnectorDescriptor;";
			// Created for this call only and released in finally, even on an exception.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ipAddress);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef gives the returned peer the reference. Null stays null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ipAddress);
			}
		}
	}
}
