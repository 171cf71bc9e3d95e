/*
 * Binds the Java enum FaxReceiveMode. Six static properties return its constants Cache,
 * CachePrint, Print, Storage, StoragePrint and Undefined, each read from the Java static field of
 * the same name on every call. Lookups by number and by name go to the Java static methods
 * fromValue and valueOf. Values returns all constants as a managed array built from the Java
 * values() result. Each constant also has an int field val that can be read and written. The class
 * is sealed and its handle constructor is internal, so code outside this assembly cannot create
 * instances.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Fax {

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/fax/FaxReceiveMode", DoNotGenerateAcw=true)]
	public sealed partial class FaxReceiveMode : global::Java.Lang.Enum {
		/// <summary>
		/// Each get reads the Java static field again and wraps the reference it returns; no
		/// managed field caches the constant.
		/// </summary>
		public static global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode Cache {
			[global::Android.Runtime.Register ("Cache", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
			get {
			// TransferLocalRef hands the local reference from the static-field read to GetObject,
			// which releases it.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.StaticFields.GetObjectValue ("Cache.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode CachePrint {
			[global::Android.Runtime.Register ("CachePrint", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.StaticFields.GetObjectValue ("CachePrint.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode Print {
			[global::Android.Runtime.Register ("Print", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.StaticFields.GetObjectValue ("Print.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode Storage {
			[global::Android.Runtime.Register ("Storage", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.StaticFields.GetObjectValue ("Storage.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode StoragePrint {
			[global::Android.Runtime.Register ("StoragePrint", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.StaticFields.GetObjectValue ("StoragePrint.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Undefined is a real constant returned by its Java field and is distinct from null.
		/// </summary>
		public static global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode Undefined {
			[global::Android.Runtime.Register ("Undefined", "Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (_members.StaticFields.GetObjectValue ("Undefined.Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Int field val on an enum constant. Java enum constants are single shared instances, so a
		/// value set here is seen by every holder of that constant.
		/// </summary>
		public int Val {
			[global::Android.Runtime.Register ("val", "I", "GetValHandler")]
			get {
				return _members.InstanceFields.GetInt32Value ("val.I", this);
			}
			[global::Android.Runtime.Register ("val", "I", "SetVal_IHandler")]
			set {
				_members.InstanceFields.SetValue ("val.I", this, value);
			}
		}

		/// <summary>
		/// JNI class reference for the enum; it hides the inherited class_ref.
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
		/// Internal: only this assembly can wrap Java references as FaxReceiveMode.
		/// </summary>
		internal FaxReceiveMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Calls the Java static fromValue(int) and wraps the result. The Java method decides how a
		/// number that matches no constant is handled, and the ! adds no runtime check, so a null
		/// Java result comes back as null.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode FromValue (int v)
		{
			// One-slot argument array on the stack; v is passed as a JNI int.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Finds a constant by its exact Java name through the Java static valueOf. Under the Java
		/// enum contract, an unknown name throws IllegalArgumentException and a null name throws
		/// NullPointerException; either arrives here as a managed Java exception.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode ValueOf (string? name)
		{
			// JNIEnv.NewString creates a local java.lang.String reference (zero for a null name)
			// that has to be deleted afterwards.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deleted in finally so the string reference is freed whether valueOf returns or
				// throws.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Calls Java values(), which returns a new array holding every constant, and converts it
		/// with JNIEnv.GetArray into a managed FaxReceiveMode array.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/fax/FaxReceiveMode;";

			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray takes ownership of the array's local reference because of TransferLocalRef.
			return (global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Fax.FaxReceiveMode));
		}

		/// <summary>
		/// Per-type table keyed by the Java enum's class path; every static field, instance field
		/// and static method access above is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/fax/FaxReceiveMode", typeof (FaxReceiveMode));
	}
}
