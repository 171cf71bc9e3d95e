/*
 * Wraps a Java Fax object whose one exposed field is capabilities, typed FaxCapabilities. The
 * public constructor creates a new Java instance, while the protected constructor binds an
 * existing Java reference. The property reads or writes the Java field through the shared static
 * _members table on every access and keeps no managed copy.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Fax {
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/fax/Fax", DoNotGenerateAcw=true)]
	public partial class Fax : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// No-argument constructor: begins with a zero handle and creates the Java side with
		/// signature "()V".
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Fax ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached, so a second Java object is not
			// made for this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "()V";
				// Order matters: allocate for the runtime type, bind the handle and take over its
				// local reference, then finish construction with the handle in place.
				var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Null when the Java field is null.
		/// </summary>
		public global::Com.Rendatix.Sdk.Common.Device.Fax.FaxCapabilities? Capabilities {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("capabilities", "Lcom/rendatix/sdk/common/device/fax/FaxCapabilities;", "GetCapabilitiesHandler")]
			get {
			// The field's local reference goes to GetObject with TransferLocalRef, so it is
			// released there.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxCapabilities> (_members.InstanceFields.GetObjectValue ("capabilities.Lcom/rendatix/sdk/common/device/fax/FaxCapabilities;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("capabilities", "Lcom/rendatix/sdk/common/device/fax/FaxCapabilities;", "SetCapabilities_Lcom_rendatix_sdk_common_device_fax_FaxCapabilities_Handler")]
			set {
				// A null value becomes a zero handle and clears the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("capabilities.Lcom/rendatix/sdk/common/device/fax/FaxCapabilities;", this, new JniObjectReference (native_value));
				} finally {
					// Released in finally, whether or not the assignment throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI class reference of Fax; it hides the inherited class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Type is not marked with [Register] and hence would not be affected by trimming.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java Fax; transfer states who owns javaReference
		/// afterwards.
		/// </summary>
		protected Fax (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single table per type through which every constructor and field access in this class is
		/// resolved; its class path must match the Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/fax/Fax", typeof (Fax));
	}
}
