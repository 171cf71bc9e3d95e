/*
 * Exposes a Java enum class with five constants, each read through a static property. Unlike the
 * sealed scanner enums beside it, this class can be subclassed in managed code, and it has a
 * virtual Resolution property that Java can call back into. Calls from C# go out through the
 * _members table. A Java call to getResolution on a managed subclass comes in through the handler
 * named in the Register attribute: GetGetResolutionHandler builds it once, n_GetResolution runs
 * it, and the path ends in the virtual property. An override therefore answers both managed and
 * Java callers.
 */
using System;
using System.Runtime.ConstrainedExecution;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScanResolution", DoNotGenerateAcw=true)]
	public class ScanResolution : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/field[@name='DPI_100x100']"
		[Register ("DPI_100x100")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution DPI100x100 {
			get {
				// Reads the Java static field again on each access. The local reference it yields
				// passes to the wrapper through TransferLocalRef and is released there, so nothing
				// remains for the caller.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (_members.StaticFields.GetObjectValue ("DPI_100x100.Lcom/rendatix/sdk/common/device/scanner/ScanResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/field[@name='DPI_150x150']"
		[Register ("DPI_150x150")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution DPI150x150 {
			get {
				// The id pairs the Java field name with its JNI type. The C# name drops the
				// underscore, but the id and Register value must keep the Java spelling, or the
				// lookup fails at first read.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (_members.StaticFields.GetObjectValue ("DPI_150x150.Lcom/rendatix/sdk/common/device/scanner/ScanResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/field[@name='DPI_200x200']"
		[Register ("DPI_200x200")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution DPI200x200 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (_members.StaticFields.GetObjectValue ("DPI_200x200.Lcom/rendatix/sdk/common/device/scanner/ScanResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/field[@name='DPI_300x300']"
		[Register ("DPI_300x300")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution DPI300x300 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (_members.StaticFields.GetObjectValue ("DPI_300x300.Lcom/rendatix/sdk/common/device/scanner/ScanResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/field[@name='DPI_600x600']"
		[Register ("DPI_600x600")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution DPI600x600 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (_members.StaticFields.GetObjectValue ("DPI_600x600.Lcom/rendatix/sdk/common/device/scanner/ScanResolution;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Exposes the Java class handle held by _members; it is borrowed, not a new reference, so
		/// it must not be deleted.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.Diagnostics.DebuggerHidden]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType below, this tells the base object which Java class and managed type
		/// this binding stands for. Because the class is not sealed, a managed subclass reports a
		/// different runtime type than ThresholdType.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			[global::System.Diagnostics.DebuggerHidden]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			[global::System.Diagnostics.DebuggerHidden]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Created once per type and shared. Its Java class path must equal the one in the class's
		/// Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScanResolution", typeof (ScanResolution));

		/// <summary>
		/// Protected rather than internal, so managed subclasses can chain to it when a Java
		/// reference is wrapped; transfer decides whether the wrapper owns that reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		protected ScanResolution (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Keeps the getResolution callback delegate after it is first created, so later requests
		/// reuse it instead of wrapping n_GetResolution again.
		/// </summary>
		static Delegate? cb_getResolution;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the Resolution getter names this method. The runtime calls it
		/// for the native entry point when Java invokes getResolution on a managed subclass. It
		/// creates the delegate on the first call and returns the stored one afterwards.
		/// </summary>
		static Delegate GetGetResolutionHandler ()
		{
			if (cb_getResolution == null)
				cb_getResolution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResolution);
			return cb_getResolution;
		}

		/// <summary>
		/// Entry point Java reaches through the delegate. jnienv is the calling thread's JNI
		/// environment, and native__this is the Java object whose getResolution ran.
		/// </summary>
		static IntPtr n_GetResolution (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the Java caller still owns native__this and the wrapper only
			// borrows it.
			global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual Resolution property, so a managed override supplies the answer.
			// The result goes back as a new local reference that Java takes over when the call
			// returns.
			return JNIEnv.ToLocalJniHandle (__this.Resolution);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/method[@name='getResolution' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Device.Resolution Resolution {
			// The third Register argument names GetGetResolutionHandler, which links a Java-side
			// call to getResolution back to this getter.
			[Register ("getResolution", "()Lcom/rendatix/sdk/common/device/Resolution;", "GetGetResolutionHandler")]
			get {
				const string __id = "getResolution.()Lcom/rendatix/sdk/common/device/Resolution;";
				try {
					// Called virtually when this is exactly ScanResolution, and non-virtually on
					// the Java class when the instance is a managed subclass. An override that
					// calls base.Resolution therefore reaches the Java implementation instead of
					// looping back through n_GetResolution.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Resolution> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanResolution;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution ValueOf (string name)
		{
			// The Java string made from name is freed in the finally even when the Java side
			// throws for a name with no matching constant.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanResolution;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanResolution']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScanResolution;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScanResolution;";
			try {
				// Returns the constants in a new managed array, in the order Java's values method
				// lists them; GetArray takes over the Java array's local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanResolution));
			} finally {
			}
		}

	}
}
