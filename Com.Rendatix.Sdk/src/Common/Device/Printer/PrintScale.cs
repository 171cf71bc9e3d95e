/*
 * Binds the Java enum PrintScale and exposes its six scaling constants as static properties, each
 * read again from the Java static field of the same name on every call. ValueOf finds a constant
 * by name through the Java static valueOf, and Values returns every constant as a managed array.
 * The class is sealed and has an internal handle constructor. Code outside this assembly therefore
 * gets instances only from these static members or from Java calls that return them.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Printer {

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/printer/PrintScale", DoNotGenerateAcw=true)]
	public sealed partial class PrintScale : global::Java.Lang.Enum {
		/// <summary>
		/// Each constant getter fetches the Java static field by name and wraps the reference; no
		/// managed copy is kept between calls.
		/// </summary>
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale CustomScaling {
			[global::Android.Runtime.Register ("CustomScaling", "Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
			get {
			// TransferLocalRef gives the field's local reference to GetObject, which releases it.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (_members.StaticFields.GetObjectValue ("CustomScaling.Lcom/rendatix/sdk/common/device/printer/PrintScale;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale FitToPrintableArea {
			[global::Android.Runtime.Register ("FitToPrintableArea", "Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (_members.StaticFields.GetObjectValue ("FitToPrintableArea.Lcom/rendatix/sdk/common/device/printer/PrintScale;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale NoScaling {
			[global::Android.Runtime.Register ("NoScaling", "Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (_members.StaticFields.GetObjectValue ("NoScaling.Lcom/rendatix/sdk/common/device/printer/PrintScale;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java field name and managed property name are identical for this enum, unlike
		/// PrintResolution's underscored names.
		/// </summary>
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale NoScalingAtPrintableAreaCenter {
			[global::Android.Runtime.Register ("NoScalingAtPrintableAreaCenter", "Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (_members.StaticFields.GetObjectValue ("NoScalingAtPrintableAreaCenter.Lcom/rendatix/sdk/common/device/printer/PrintScale;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale UniformFillPrintableArea {
			[global::Android.Runtime.Register ("UniformFillPrintableArea", "Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (_members.StaticFields.GetObjectValue ("UniformFillPrintableArea.Lcom/rendatix/sdk/common/device/printer/PrintScale;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale UniformFitToPrintableArea {
			[global::Android.Runtime.Register ("UniformFitToPrintableArea", "Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (_members.StaticFields.GetObjectValue ("UniformFitToPrintableArea.Lcom/rendatix/sdk/common/device/printer/PrintScale;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI class reference for PrintScale; it hides the inherited class_ref.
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
		/// Internal: only this assembly can wrap a Java reference as PrintScale.
		/// </summary>
		internal PrintScale (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Finds a constant through the Java static valueOf. Java's lookup is case-sensitive, so
		/// "NoScaling" matches and "noscaling" throws IllegalArgumentException; a null name throws
		/// NullPointerException under the Java enum contract.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale ValueOf (string? name)
		{
			// JNIEnv.NewString makes a local java.lang.String reference for the name, zero when
			// name is null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintScale;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Freed in finally, whether valueOf returns a constant or throws.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Calls Java values(), which returns a new array holding every constant, and converts it
		/// to a managed PrintScale array.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintScale;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/printer/PrintScale;";

			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray takes the array's local reference with TransferLocalRef and releases it
			// after copying the elements into managed wrappers.
			return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintScale));
		}

		/// <summary>
		/// Per-type table keyed by the Java class path; every static field and static method access
		/// in this class is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrintScale", typeof (PrintScale));
	}
}
