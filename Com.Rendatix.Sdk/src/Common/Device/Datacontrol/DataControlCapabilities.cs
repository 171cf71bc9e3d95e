/*
 * Exposes a serializable Java class to .NET as a managed peer. One shared JniPeerMembers instance
 * ties this managed type to its Java class name, and it supplies both the class handle and the
 * method lookup that the constructor uses. The constructor that takes a handle wraps a Java object
 * that already exists, while the parameterless one creates a new Java instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Datacontrol
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.datacontrol']/class[@name='DataControlCapabilities']"
	[global::Android.Runtime.Register("com/rendatix/sdk/common/device/datacontrol/DataControlCapabilities", DoNotGenerateAcw=true)]
	public class DataControlCapabilities : global::Java.Lang.Object, global::Java.IO.ISerializable
	{
		/// <summary>
		/// Keyed by the JNI class name and the managed type, so that lookups in either direction
		/// resolve to this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/datacontrol/DataControlCapabilities", typeof (DataControlCapabilities));

		internal static new IntPtr class_ref {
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
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the reference
		/// in javaReference.
		/// </summary>
		protected DataControlCapabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe DataControlCapabilities () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing this.GetType() lets a managed subclass be created under its own Java
				// type rather than this one.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// TransferLocalRef gives the local reference to this peer, which then owns it.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the ()V constructor on the allocated object and must follow SetHandle,
				// because it works on this peer's handle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
