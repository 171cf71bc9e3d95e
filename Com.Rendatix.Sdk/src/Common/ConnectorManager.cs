/*
 * Binds the abstract Java ConnectorManager in both directions. For a C# subclass, each abstract
 * method has a lazily built static delegate that serves as the native callback. Its n_ method
 * finds the managed peer for the Java this pointer, converts the arguments and calls the C#
 * override. For a Java-side instance, ConnectorManagerInvoker forwards Discover, StartDiscover and
 * StopDiscover over JNI. A nested Java-visible listener class turns each onDiscover callback into
 * a C# event carrying DiscoverConnectorEventArgs.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorManager", DoNotGenerateAcw=true)]
	public abstract partial class ConnectorManager : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']/method[@name='discover' and count(parameter)=0]"
		[global::Android.Runtime.Register ("discover", "()Ljava/util/List;", "GetDiscoverHandler")]
		public abstract IList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> Discover ();

		/// <summary>
		/// Null until GetDiscoverHandler first runs; after that the same delegate is returned each
		/// time.
		/// </summary>
		static Delegate? cb_discover;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on Discover, so the runtime calls it to
		/// obtain the native callback for the Java method.
		/// </summary>
		static Delegate GetDiscoverHandler ()
		{
			if (cb_discover == null)
				cb_discover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Discover);
			return cb_discover;
		}

		static IntPtr n_Discover (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this reference belongs to the JNI caller and must not be
			// freed here; the ! operator only silences the nullable warning.
			global::Com.Rendatix.Sdk.Common.ConnectorManager __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the C# list returned by the override into a Java list local reference,
			// which becomes the Java method's result.
			return global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>.ToLocalJniHandle (__this.Discover ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']/method[@name='startDiscover' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorManager.OnDiscoverConnectorListener']]"
		[global::Android.Runtime.Register ("startDiscover", "(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V", "GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler")]
		public abstract void StartDiscover (global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener? p0);

		/// <summary>
		/// Cached callback delegate for startDiscover; null until first requested.
		/// </summary>
		static Delegate? cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_;
#pragma warning disable 0169
		static Delegate GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler ()
		{
			if (cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ == null)
				cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_);
			return cb_startDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_;
		}

		static void n_StartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Rendatix.Sdk.Common.ConnectorManager __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener reference is also borrowed from the caller, so the lookup uses
			// DoNotTransfer.
			global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.StartDiscover (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']/method[@name='stopDiscover' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopDiscover", "()V", "GetStopDiscoverHandler")]
		public abstract void StopDiscover ();

		/// <summary>
		/// Cached callback delegate for stopDiscover; null until first requested.
		/// </summary>
		static Delegate? cb_stopDiscover;
#pragma warning disable 0169
		static Delegate GetStopDiscoverHandler ()
		{
			if (cb_stopDiscover == null)
				cb_stopDiscover = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopDiscover);
			return cb_stopDiscover;
		}

		static void n_StopDiscover (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the C# peer for the Java object, then runs its StopDiscover override.
			global::Com.Rendatix.Sdk.Common.ConnectorManager __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopDiscover ();
		}
#pragma warning restore 0169

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The Java class reference held in _members, returned to the base class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Fixed to ConnectorManager, so a subclass's runtime type differs from it.
			get { return typeof (ConnectorManager); }
		}

		/// <summary>
		/// Shared lookup table for the Java ConnectorManager class, used for construction and for
		/// finding the class reference.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorManager", typeof (ConnectorManager));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}


		/// <summary>
		/// Handle of the Java class reference held by _members; ThresholdClass returns it.
		/// </summary>
		internal static IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

		/// <summary>
		/// Used when a Java object already exists and only a managed peer must be attached to it.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected ConnectorManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Registered as the Java no-argument constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ConnectorManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If this peer already has a handle, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for the actual runtime type, so a C# subclass is matched
			// with its own Java class rather than the abstract base.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Attaches the new reference to this peer, which takes over the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor after SetHandle, so it runs on an object
			// already linked to this peer.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Java-visible class that implements the listener interface and forwards each onDiscover
		/// call to the C# Handler delegate.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/rendatix/sdk/common/ConnectorManager_OnDiscoverConnectorListenerImplementor")]
		internal sealed class IOnDiscoverConnectorListenerImplementor : global::Java.Lang.Object, IOnDiscoverConnectorListener {


			/// <summary>
			/// Passed as the sender of every event this listener raises.
			/// </summary>
			object sender;

			/// <summary>
			/// Combined delegate of all subscribers; while it is null, OnDiscover does nothing.
			/// </summary>
			public EventHandler<DiscoverConnectorEventArgs>? Handler;

			/// <summary>
			/// The base constructor allocates the Java object for the listener class and takes over
			/// its local reference.
			/// </summary>
			public IOnDiscoverConnectorListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/rendatix/sdk/common/ConnectorManager_OnDiscoverConnectorListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor on the object allocated in the base call.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnDiscover (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0)
			{
				// Copied to a local so that the delegate invoked is the one that was checked, even
				// if Handler changes between the check and the call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DiscoverConnectorEventArgs (p0));
			}

			internal static bool __IsEmpty (IOnDiscoverConnectorListenerImplementor value)
			{
				// True once no handler remains.
				return value.Handler == null;
			}
		}
	}

	/// <summary>
	/// Used for Java ConnectorManager objects that have no C# subclass; each override forwards the
	/// call to the Java implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorManager", DoNotGenerateAcw=true)]
	internal class ConnectorManagerInvoker : global::Com.Rendatix.Sdk.Common.ConnectorManager {

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether the handle is owned or
		/// borrowed.
		/// </summary>
		public ConnectorManagerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorManager", typeof (ConnectorManagerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Returns the type recorded in _members, ConnectorManagerInvoker.
			get { return _members.ManagedPeerType; }
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']/method[@name='discover' and count(parameter)=0]"
		[global::Android.Runtime.Register ("discover", "()Ljava/util/List;", "GetDiscoverHandler")]
		public override unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> Discover ()
		{
			const string __id = "discover.()Ljava/util/List;";
			// Virtual invoke on this object's handle, with no arguments.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the returned java.util.List as a C# list of descriptor peers; the ! assumes
			// Java does not return null.
			return global::Android.Runtime.JavaList<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']/method[@name='startDiscover' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorManager.OnDiscoverConnectorListener']]"
		[global::Android.Runtime.Register ("startDiscover", "(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V", "GetStartDiscover_Lcom_rendatix_sdk_common_ConnectorManager_OnDiscoverConnectorListener_Handler")]
		public override unsafe void StartDiscover (global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener? p0)
		{
			const string __id = "startDiscover.(Lcom/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener reachable until startDiscover returns.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorManager']/method[@name='stopDiscover' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopDiscover", "()V", "GetStopDiscoverHandler")]
		public override unsafe void StopDiscover ()
		{
			const string __id = "stopDiscover.()V";
			// No arguments and no result, so only the method id is needed.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}
	}
}
