/*
 * Exposes a Java enum of nine constants to C#. Static properties read each constant, Values lists
 * them, ValueOf looks one up by name, and FromValue and ToValue convert between a constant and an
 * int. Each field read and method call resolves through the static _members table from a string of
 * the member's name and JNI signature. The returned local reference is then wrapped in a managed
 * object that takes ownership of it. The class is sealed and its constructor internal, so
 * instances only come from wrapping Java objects, never from managed construction.
 */
using System;
using System.Runtime.ConstrainedExecution;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScanSpecialMode", DoNotGenerateAcw=true)]
	public sealed class ScanSpecialMode : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='COPYQUALITY_SCAN']"
		[Register ("COPYQUALITY_SCAN")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode CopyqualityScan {
			get {
				// TransferLocalRef hands the single local reference from GetObjectValue to the
				// wrapper, which releases it, so the caller never deletes anything.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("COPYQUALITY_SCAN.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='CORNER_SCAN']"
		[Register ("CORNER_SCAN")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode CornerScan {
			get {
				// Nothing is cached on the managed side: each read asks Java for the static field
				// again, so every use of this getter costs a JNI call.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("CORNER_SCAN.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='EDGE_SCAN']"
		[Register ("EDGE_SCAN")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode EdgeScan {
			get {
				// The id string is the Java field name, a dot, then its JNI type, which here is
				// this class's own descriptor. The C# name is recased, but the id must keep the
				// Java spelling.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("EDGE_SCAN.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='LABEL_SCAN_CIRCLE']"
		[Register ("LABEL_SCAN_CIRCLE")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode LabelScanCircle {
			get {
				// If the Java class lacks this field, the failure appears only when this getter
				// first runs, not when the type loads.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("LABEL_SCAN_CIRCLE.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='LABEL_SCAN_SQUARE']"
		[Register ("LABEL_SCAN_SQUARE")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode LabelScanSquare {
			get {
				// Same pattern as LabelScanCircle; the two differ only in the field name inside
				// the id and in the Register value.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("LABEL_SCAN_SQUARE.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='NORMAL_SCAN']"
		[Register ("NORMAL_SCAN")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode NormalScan {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("NORMAL_SCAN.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='ORIGINAL_SCAN']"
		[Register ("ORIGINAL_SCAN")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode OriginalScan {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("ORIGINAL_SCAN.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='OVER_SCAN']"
		[Register ("OVER_SCAN")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode OverScan {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("OVER_SCAN.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/field[@name='SKEW_ADJUST']"
		[Register ("SKEW_ADJUST")]
		public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode SkewAdjust {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.StaticFields.GetObjectValue ("SKEW_ADJUST.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Exposes the Java class handle owned by _members; readers borrow it and must not delete
		/// it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared member table, so lookups made through the base object resolve against
		/// this Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.Diagnostics.DebuggerHidden]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		/// <summary>
		/// The base object compares against this class handle and ThresholdType when it chooses how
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
		/// Initialized once with the same Java class path as the Register attribute on the class;
		/// every field id and method id in this file is resolved against that class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScanSpecialMode", typeof (ScanSpecialMode));

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether the wrapper takes over
		/// the handle. It is internal, so values reach callers only from Java through the getters
		/// and lookups.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "XAPeerMembers.Binding.cs is sealed, preventing reflection usage to be added after-the-fact.")]
		internal ScanSpecialMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode? FromValue (int v)
		{
			// The id is the Java method name, a dot, then its JNI signature: one int in, one
			// ScanSpecialMode out. A typo in either part makes the static method lookup fail on
			// the first call.
			const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;";
			// A one-slot stack buffer is enough for the single int, and it needs no freeing
			// because it disappears when the method returns.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// A null Java result gives a zero handle, and GetObject returns null for it; that is
			// why the return type is nullable.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/method[@name='toValue' and count(parameter)=0]"
		[Register ("toValue", "()I", "")]
		public unsafe int ToValue ()
		{
			// Runs toValue on this object's Java instance with no arguments and returns the int as
			// Java produced it; FromValue takes an int and gives back an instance.
			const string __id = "toValue.()I";
			try {
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode ValueOf (string name)
		{
			// NewString creates a local reference that only this method owns. The finally releases
			// it even if the Java lookup throws for an unknown name, so a failed lookup leaks
			// nothing.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// A successful lookup returns the matching constant, so the result is wrapped
				// without a null check and the return type is not nullable.
				var __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanSpecialMode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode[] Values ()
		{
			// Takes no arguments, so null is passed in place of an argument buffer.
			const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray converts each element to a managed wrapper and takes over the array's
				// local reference. Each call yields a new managed array, so editing it cannot
				// change the Java constants.
				return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode));
			} finally {
			}
		}

	}
}
