/*
 * Gives managed code a view of a Java DataControl object backed by a JNI handle. The public
 * constructor creates the Java instance, and the properties read and write its capabilities,
 * enable and version fields directly through JNI. Nothing is cached on the managed side. Every get
 * or set goes through the static _members table, which finds the Java class and each field by the
 * name and signature string passed in. The protected constructor instead wraps a Java object that
 * already exists, such as one returned from another Java call.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Datacontrol {
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/datacontrol/DataControl", DoNotGenerateAcw=true)]
	public partial class DataControl : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Starts from a zero handle and builds the Java object with the no-argument constructor
		/// signature "()V".
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DataControl ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java peer was attached while the base constructor
			// ran, so creating another one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "()V";
				// These three steps must run in this order. StartCreateInstance produces the Java
				// object for the actual runtime type, SetHandle binds it to this wrapper and takes
				// over the local reference, and FinishCreateInstance completes construction
				// against the handle that is now bound.
				var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Object field typed DataControlCapabilities; a null Java field reads back as null.
		/// </summary>
		public global::Com.Rendatix.Sdk.Common.Device.Datacontrol.DataControlCapabilities? Capabilities {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("capabilities", "Lcom/rendatix/sdk/common/device/datacontrol/DataControlCapabilities;", "GetCapabilitiesHandler")]
			get {
			// GetObject receives the local reference from the field read with TransferLocalRef, so
			// it releases it and no extra delete is needed here.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Datacontrol.DataControlCapabilities> (_members.InstanceFields.GetObjectValue ("capabilities.Lcom/rendatix/sdk/common/device/datacontrol/DataControlCapabilities;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("capabilities", "Lcom/rendatix/sdk/common/device/datacontrol/DataControlCapabilities;", "SetCapabilities_Lcom_rendatix_sdk_common_device_datacontrol_DataControlCapabilities_Handler")]
			set {
				// ToLocalJniHandle makes a local reference for value, or zero when value is null,
				// and writing zero clears the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("capabilities.Lcom/rendatix/sdk/common/device/datacontrol/DataControlCapabilities;", this, new JniObjectReference (native_value));
				} finally {
					// Deleted in finally so the local reference is released even if SetValue
					// throws; after assignment the Java field holds its own reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public bool Enable {
			[global::Android.Runtime.Register ("enable", "Z", "GetEnableHandler")]
			get {
				// Reads the Java boolean field (JNI type Z) on every access.
				return _members.InstanceFields.GetBooleanValue ("enable.Z", this);
			}
			[global::Android.Runtime.Register ("enable", "Z", "SetEnable_ZHandler")]
			set {
				_members.InstanceFields.SetValue ("enable.Z", this, value);
			}
		}

		public int Version {
			[global::Android.Runtime.Register ("version", "I", "GetVersionHandler")]
			get {
				// Java int field (JNI type I); any int, including negatives, passes through
				// unchanged in both directions.
				return _members.InstanceFields.GetInt32Value ("version.I", this);
			}
			[global::Android.Runtime.Register ("version", "I", "SetVersion_IHandler")]
			set {
				_members.InstanceFields.SetValue ("version.I", this, value);
			}
		}

		/// <summary>
		/// Raw JNI class reference for the Java type; it hides the base member of the same name.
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
		/// Lets the runtime wrap an existing Java reference; transfer decides whether this wrapper
		/// takes ownership of it.
		/// </summary>
		protected DataControl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type. The class path must match the Java class exactly, because every
		/// constructor and field access in this class is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/datacontrol/DataControl", typeof (DataControl));
	}
}
