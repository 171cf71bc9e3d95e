/*
 * Declares the C# form of the Java OnDiscoverConnectorListener interface and an invoker that wraps
 * any Java object implementing it. C# calls to OnDiscover on the invoker look up and cache a
 * method id, then call Java. Java calls into a C# implementation arrive through the static n_
 * callback, which finds the managed peer and forwards the descriptor. The invoker holds a global
 * reference to its object's class from construction until Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common {
	public partial class ConnectorManager {

		/// <summary>
		/// The third argument names the invoker type used when a Java listener must be wrapped for
		/// C#.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener", "", "Com.Rendatix.Sdk.Common.ConnectorManager/IOnDiscoverConnectorListenerInvoker")]
		public interface IOnDiscoverConnectorListener : IJavaObject {

			/// <summary>
			/// Names the static method that supplies the native callback, and the assembly holding
			/// it.
			/// </summary>
			[global::Android.Runtime.Register ("onDiscover", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;)V", "GetOnDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler:Com.Rendatix.Sdk.Common.ConnectorManager/IOnDiscoverConnectorListenerInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
			void OnDiscover (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0);
		}

		[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener", DoNotGenerateAcw=true)]
		internal class IOnDiscoverConnectorListenerInvoker : global::Java.Lang.Object, IOnDiscoverConnectorListener {

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorManager$OnDiscoverConnectorListener", typeof (IOnDiscoverConnectorListenerInvoker));

			/// <summary>
			/// Class of the interface itself, which Validate checks against; this differs from
			/// class_ref, which is the instance's concrete class.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete class, set in the constructor and
			/// freed in Dispose; method ids are looked up against it.
			/// </summary>
			IntPtr class_ref;

			public static new IOnDiscoverConnectorListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// The new modifier hides the inherited GetObject; the call goes to the generic
				// Java.Lang.Object lookup for the interface type.
				return global::Java.Lang.Object.GetObject<IOnDiscoverConnectorListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects a handle whose object does not implement the interface, so a wrong cast
				// fails at construction instead of at the first call.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.rendatix.sdk.common.ConnectorManager.OnDiscoverConnectorListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes only a non-zero reference and then zeroes it, so a second Dispose does
				// not delete the same reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// Releases the object's own handle through the base class after the class
				// reference has been released.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs inside the base-call arguments, so the type check happens before the
			/// base class stores the handle.
			/// </summary>
			public IOnDiscoverConnectorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current
				// native frame; a global copy is kept and the local one is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
#pragma warning disable 0169
			static Delegate GetOnDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_Handler ()
			{
				if (cb_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_ == null)
					cb_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_);
				return cb_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
			}

			static void n_OnDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Borrowed references, so neither lookup frees them.
				global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorManager.IOnDiscoverConnectorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Rendatix.Sdk.Common.ConnectorDescriptor p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ConnectorDescriptor> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDiscover (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method id cached per instance on first call; it stays usable while class_ref is
			/// held.
			/// </summary>
			IntPtr id_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_;
			public unsafe void OnDiscover (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor? p0)
			{
				// The first call looks up the id against the concrete class; later calls reuse it.
				if (id_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_ == IntPtr.Zero)
					id_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_ = JNIEnv.GetMethodID (class_ref, "onDiscover", "(Lcom/rendatix/sdk/common/ConnectorDescriptor;)V");
				JValue* __args = stackalloc JValue [1];
				// Builds the JNI argument from the descriptor peer.
				__args [0] = new JValue (p0);
				// Calls the Java implementation on this object's handle; there is no result to
				// convert.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onDiscover_Lcom_rendatix_sdk_common_ConnectorDescriptor_, __args);
			}
		}
	}
}
