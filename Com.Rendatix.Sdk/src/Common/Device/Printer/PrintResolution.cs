/*
 * Binds the Java enum PrintResolution. Its six constants, named DPI_NxN for 100, 150, 200, 300,
 * 600 and 1200, are exposed as properties with the underscore removed. Besides lookup by name and
 * listing, each constant has a Resolution property that calls the Java method getResolution.
 * Unlike the other enums here, the class is not sealed and its constructor is protected. It also
 * carries a registration path: GetGetResolutionHandler supplies a delegate to n_GetResolution,
 * through which a Java call to getResolution reaches the managed Resolution property of the
 * wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Printer {

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/printer/PrintResolution", DoNotGenerateAcw=true)]
	public partial class PrintResolution : global::Java.Lang.Enum {
		/// <summary>
		/// Reads the Java static field DPI_100x100 on each call; the managed name drops the
		/// underscore.
		/// </summary>
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution DPI100x100 {
			[global::Android.Runtime.Register ("DPI_100x100", "Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
			get {
			// The local reference from the static-field read is handed to GetObject with
			// TransferLocalRef and released there.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (_members.StaticFields.GetObjectValue ("DPI_100x100.Lcom/rendatix/sdk/common/device/printer/PrintResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution DPI1200x1200 {
			[global::Android.Runtime.Register ("DPI_1200x1200", "Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (_members.StaticFields.GetObjectValue ("DPI_1200x1200.Lcom/rendatix/sdk/common/device/printer/PrintResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution DPI150x150 {
			[global::Android.Runtime.Register ("DPI_150x150", "Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (_members.StaticFields.GetObjectValue ("DPI_150x150.Lcom/rendatix/sdk/common/device/printer/PrintResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution DPI200x200 {
			[global::Android.Runtime.Register ("DPI_200x200", "Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (_members.StaticFields.GetObjectValue ("DPI_200x200.Lcom/rendatix/sdk/common/device/printer/PrintResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution DPI300x300 {
			[global::Android.Runtime.Register ("DPI_300x300", "Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (_members.StaticFields.GetObjectValue ("DPI_300x300.Lcom/rendatix/sdk/common/device/printer/PrintResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution DPI600x600 {
			[global::Android.Runtime.Register ("DPI_600x600", "Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
			get {
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (_members.StaticFields.GetObjectValue ("DPI_600x600.Lcom/rendatix/sdk/common/device/printer/PrintResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI class reference for PrintResolution; it hides the inherited member of the same name.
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
		/// Protected handle constructor: subclasses or the runtime wrap an existing Java reference,
		/// and transfer states who owns it.
		/// </summary>
		protected PrintResolution (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for n_GetResolution; GetGetResolutionHandler creates it on first request
		/// and reuses it afterwards.
		/// </summary>
		static Delegate? cb_getResolution;
#pragma warning disable 0169
		/// <summary>
		/// Returns the handler named in the Register attribute on Resolution's getter.
		/// JNINativeWrapper.CreateDelegate wraps n_GetResolution so exceptions thrown in managed
		/// code are handled at the JNI boundary.
		/// </summary>
		static Delegate GetGetResolutionHandler ()
		{
			// The first request creates the delegate; later requests return the same instance.
			if (cb_getResolution is null)
				cb_getResolution = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResolution);
			return cb_getResolution;
		}

		/// <summary>
		/// Entry point for Java calls to getResolution. It wraps native__this with DoNotTransfer,
		/// since that reference belongs to the JNI caller, then reads Resolution, so a managed
		/// override is what Java receives.
		/// </summary>
		static IntPtr n_GetResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the result for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.Resolution);
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual, so a subclass may override it; n_GetResolution forwards Java calls to whatever
		/// implementation the wrapper has.
		/// </summary>
		public unsafe virtual global::Com.Rendatix.Sdk.Common.Device.Resolution Resolution {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
			[global::Android.Runtime.Register ("getResolution", "()Lcom/rendatix/sdk/common/device/Resolution;", "GetGetResolutionHandler")]
			get {
				const string __id = "getResolution.()Lcom/rendatix/sdk/common/device/Resolution;";

				// Calls getResolution on the Java object with no arguments; the returned local
				// reference is handed to GetObject, which releases it.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Resolution> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Finds a constant through the Java static valueOf. The Java name keeps the underscore, so
		/// "DPI_300x300" matches while the managed property name "DPI300x300" does not.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution ValueOf (string? name)
		{
			// Creates a local java.lang.String for the name (zero when name is null); the finally
			// block frees it.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintResolution;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Runs whether valueOf returns or throws, so the string reference is never leaked.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Calls Java values() and converts the returned array with JNIEnv.GetArray into a managed
		/// PrintResolution array; ownership of the array's local reference passes to GetArray.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Member type is not ajust-able and not statically referenced. Annotation doesn't have effect on this code.")]
		[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintResolution;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/printer/PrintResolution;";

			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintResolution));
		}

		/// <summary>
		/// Per-type table keyed by the Java class path; the constructor, field reads and method
		/// calls in this class all resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrintResolution", typeof (PrintResolution));
	}
}
