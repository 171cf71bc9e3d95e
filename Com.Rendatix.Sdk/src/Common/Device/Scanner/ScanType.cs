/*
 * Exposes a Java enum of three constants to C# through static properties, plus Values to list them
 * and ValueOf to look one up by name. Unlike the neighbouring scanner enums, it offers no int
 * conversion. Field reads and method calls resolve through the static _members table from
 * name-and-signature strings. Each returned local reference is wrapped in a managed object that
 * takes ownership of it. The sealed class and internal constructor leave Java as the only source
 * of instances.
 */
using System;
using System.Runtime.ConstrainedExecution;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanType']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScanType", DoNotGenerateAcw=true)]
	public sealed class ScanType : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanType']/field[@name='ADFDuplexScan']"
		[Register ("ADFDuplexScan")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType ADFDuplexScan {
			get {
				// The property name matches the Java field exactly. The static field is fetched
				// anew on each read, and the wrapper takes over and frees the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType> (_members.StaticFields.GetObjectValue ("ADFDuplexScan.Lcom/rendatix/sdk/common/device/scanner/ScanType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanType']/field[@name='ADFSimplexScan']"
		[Register ("ADFSimplexScan")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType ADFSimplexScan {
			get {
				// Same read as ADFDuplexScan, differing only in the field name, which must match
				// both the id and the Register value.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType> (_members.StaticFields.GetObjectValue ("ADFSimplexScan.Lcom/rendatix/sdk/common/device/scanner/ScanType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanType']/field[@name='FlatbedScan']"
		[Register ("FlatbedScan")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType FlatbedScan {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType> (_members.StaticFields.GetObjectValue ("FlatbedScan.Lcom/rendatix/sdk/common/device/scanner/ScanType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Returns the class handle that _members keeps; it is borrowed, not a new reference, so
		/// readers must not delete it.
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
		/// This class handle and ThresholdType tell the base object which Java class and managed
		/// type the binding stands for when it invokes Java members.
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
		/// Created once at type load; the class path here must match the Register attribute on the
		/// class, or every lookup targets the wrong class or fails.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScanType", typeof (ScanType));

		/// <summary>
		/// Wraps an existing Java reference under the given ownership; being internal, it is not
		/// reachable from outside the assembly.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		internal ScanType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanType;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType ValueOf (string name)
		{
			// The Java string for name is a local reference owned here and deleted in the finally,
			// whether the lookup succeeds or the Java side throws for an unknown name.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanType;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Device.Scanner.ScanType> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScanType;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType[] Values ()
		{
			// Returns a new managed array of wrappers built from the Java array; GetArray takes
			// over that array's local reference.
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScanType;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanType));
			} finally {
			}
		}

	}
}
