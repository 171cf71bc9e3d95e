/*
 * Lets .NET create, from an IP address string, a Java connector descriptor that subclasses the
 * general network connector descriptor, or wrap one that already exists.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Rendatix.Sdk.Network.Discovery.Mfc {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCNetworkConnectorDescriptor", DoNotGenerateAcw=true)]
	public class RendatixMFCNetworkConnectorDescriptor : global::Com.Rendatix.Sdk.Network.Discovery.NetworkConnectorDescriptor {
		/// <summary>
		/// Resolves this Java class once and caches the constructor, which is looked up by its JNI
		/// signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/network/discovery/mfc/RendatixMFCNetworkConnectorDescriptor", typeof (RendatixMFCNetworkConnectorDescriptor));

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
		/// The runtime uses this to give a managed wrapper to a Java descriptor that already
		/// exists, without creating a new one.
		/// </summary>
		protected RendatixMFCNetworkConnectorDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.network.discovery.mfc']/class[@name='RendatixMFCNetworkConnectorDescriptor']/constructor[@name='RendatixMFCNetworkConnectorDescriptor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe RendatixMFCNetworkConnectorDescriptor (string? ipAddress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skipped when the Java side built this object and the runtime has already attached
			// its handle.
			if (Handle != IntPtr.Zero)
				return;

			// The address becomes a new Java string held as a local reference. Null becomes a Java
			// null, and the Java constructor decides whether that is accepted.
			IntPtr native_ipAddress = JNIEnv.NewString (ipAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ipAddress);
				// The stack-allocated argument array goes to both creation steps, because
				// completing construction may need the same argument again.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Freed in finally so the local string does not leak when construction fails.
				JNIEnv.DeleteLocalRef (native_ipAddress);
			}
		}
	}
}
