/*
 * Exposes three fields of a Java FaxCapabilities object: its current receive mode, a maximum
 * memory count and the list of receive modes. Each is read from or written to the matching Java
 * field on every access. Object fields travel as JNI references whose local copies are released
 * after each call, and the int field travels as a plain value. The list field appears as an
 * untyped IList through JavaList. The object can be constructed fresh, which builds a new Java
 * object, or bound by the runtime to a reference that already exists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Fax {

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/fax/FaxCapabilities", DoNotGenerateAcw=true)]
	public partial class FaxCapabilities : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Creates the Java object with the no-argument constructor unless a handle is already set.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FaxCapabilities ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The early return keeps a Java peer that is already attached rather than creating
			// another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				const string __id = "()V";
				// Allocation, handle binding and construction completion must stay in this
				// sequence; the handle has to be bound before FinishCreateInstance receives this.
				var __return = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__return.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Holds a FaxReceiveMode enum constant; reads as null when the Java field is null.
		/// </summary>
		public global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode? CurrentReceiveMode {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("currentReceiveMode", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "GetCurrentReceiveModeHandler")]
			get {
			// TransferLocalRef lets GetObject release the local reference it is given.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.InstanceFields.GetObjectValue ("currentReceiveMode.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("currentReceiveMode", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "SetCurrentReceiveMode_Lcom_rendatix_sdk_common_device_fax_FaxReceiveMode_Handler")]
			set {
				// A null value yields a zero handle, which sets the Java field to null.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("currentReceiveMode.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", this, new JniObjectReference (native_value));
				} finally {
					// Deleted in finally, so the reference is freed even if SetValue throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Read and written as a raw Java int with no bounds check, so zero or negative values pass
		/// through exactly as given.
		/// </summary>
		public int MaxMemoryCount {
			[global::Android.Runtime.Register ("maxMemoryCount", "I", "GetMaxMemoryCountHandler")]
			get {
				return _members.InstanceFields.GetInt32Value ("maxMemoryCount.I", this);
			}
			[global::Android.Runtime.Register ("maxMemoryCount", "I", "SetMaxMemoryCount_IHandler")]
			set {
				_members.InstanceFields.SetValue ("maxMemoryCount.I", this, value);
			}
		}

		/// <summary>
		/// The Java field is a raw java.util.List, so this property checks no element type;
		/// elements come back as plain objects that callers must cast themselves.
		/// </summary>
		public global::System.Collections.IList? ReceiveModes {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("receiveModes", "Ljava/util/List;", "GetReceiveModesHandler")]
			get {
			// JavaList.FromJniHandle wraps the returned Java list and takes ownership of its local
			// reference; a null field gives null.
			return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("receiveModes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not known statically and may be trimmed.")]
			[global::Android.Runtime.Register ("receiveModes", "Ljava/util/List;", "SetReceiveModes_Ljava_util_List_Handler")]
			set {
				// JavaList.ToLocalJniHandle turns the managed IList into a local Java reference
				// for the field assignment.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("receiveModes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					// Released in finally; once assigned, the field holds its own reference to the
					// list.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI class reference for FaxCapabilities; it hides the inherited member of the same name.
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
		/// Wraps an existing Java FaxCapabilities; transfer decides whether this wrapper owns
		/// javaReference.
		/// </summary>
		protected FaxCapabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Per-type table used by every field and constructor access above; it is keyed by the Java
		/// class path.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/fax/FaxCapabilities", typeof (FaxCapabilities));
	}
}
