/*
 * Exposes a Java enum class to C# so callers can read its three constants, list them, look one up
 * by name or by int, and read an instance's int back. Field reads and method calls all go through
 * the static _members table. That table binds the Java class name to this type and resolves each
 * member from a name-plus-signature string. Each Java result arrives as a JNI local reference that
 * GetObject or GetArray wraps and then releases, so callers never hold raw references. The
 * internal constructor is the only way an instance is built, around an existing Java object.
 */
using System;
using System.Runtime.ConstrainedExecution;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScanPaperSource", DoNotGenerateAcw=true)]
	public sealed class ScanPaperSource : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/field[@name='ADF']"
		[Register ("ADF")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource Adf {
			get {
				// The static field is read from Java on every access and not cached here.
				// TransferLocalRef gives the local reference from GetObjectValue to the wrapper,
				// which frees it, so the caller has nothing to delete. The id is the field name, a
				// dot, then the field's JNI type; if either stops matching the Java class, the
				// lookup fails on first use.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (_members.StaticFields.GetObjectValue ("ADF.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/field[@name='AUTO']"
		[Register ("AUTO")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource Auto {
			get {
				// Same read as Adf; only the field name inside the id differs, and it must equal
				// the Register value above.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (_members.StaticFields.GetObjectValue ("AUTO.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/field[@name='FB']"
		[Register ("FB")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource Fb {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (_members.StaticFields.GetObjectValue ("FB.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Returns the Java class handle that _members itself holds, not a new reference, so
		/// whoever reads it must not delete it.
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
		/// The base object uses this class handle, together with ThresholdType, when it decides how
		/// to invoke Java members on an instance.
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
		/// Built once at type initialization and shared by all instances. The Java class path must
		/// equal the one in the class's Register attribute, or member lookups target another class
		/// or fail.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScanPaperSource", typeof (ScanPaperSource));

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base whether the wrapper takes over
		/// the handle or only borrows it. Being internal, it keeps outside code from creating
		/// instances.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		internal ScanPaperSource(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource? FromValue (int v)
		{
			// The single int argument sits in a stackalloc buffer that lives only for this call.
			// The result is nullable because the Java method may return null; GetObject then sees
			// a zero handle and returns null instead of throwing. No cleanup block is needed,
			// because an int argument creates no JNI reference.
			const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/method[@name='toValue' and count(parameter)=0]"
		[Register ("toValue", "()I", "")]
		public unsafe int ToValue ()
		{
			// Invokes toValue with no arguments and returns the Java int unchanged; FromValue goes
			// the other way, from an int to an instance.
			const string __id = "toValue.()I";
			try {
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource ValueOf (string name)
		{
			// The name becomes a new Java string local reference before the call. The finally
			// deletes it whether the call returns or throws, so repeated lookups do not build up
			// local references. A name that matches no constant makes the Java enum lookup throw,
			// and the caller sees an exception, not null.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanPaperSource']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource[] Values ()
		{
			// GetArray builds a new managed array of wrappers from the Java array and takes over
			// its local reference, so changing the returned array leaves the Java constants
			// untouched.
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource));
			} finally {
			}
		}

	}
}
