/*
 * Wraps the Java enum ScannerModelType with three constants: DocumentScanner, MFCScanner and
 * MobileScanner. Unlike ScannerModelSize and ScanLongLengthEdge, it has no numeric conversion.
 * Constants are reached through static fields, by exact name with valueOf, or all together with
 * values. Scanner.ModelType stores one of these constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner;

// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelType']"
[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScannerModelType", DoNotGenerateAcw=true)]
public sealed class ScannerModelType : global::Java.Lang.Enum {


	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelType']/field[@name='DocumentScanner']"
	[global::Android.Runtime.Register ("DocumentScanner")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType DocumentScanner {
		// Reads the DocumentScanner static field by name and signature; the null-forgiving
		// operator assumes the Java constant is always set.
		get {
			var __peer = _members.StaticFields.GetObjectValue ("DocumentScanner.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelType']/field[@name='MFCScanner']"
	[global::Android.Runtime.Register ("MFCScanner")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType MFCScanner {
		// Reads the MFCScanner static field and wraps the local reference, taking ownership of it.
		get {
			var __peer = _members.StaticFields.GetObjectValue ("MFCScanner.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelType']/field[@name='MobileScanner']"
	[global::Android.Runtime.Register ("MobileScanner")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType MobileScanner {
		// Reads the MobileScanner static field; like the other two, it is typed non-null.
		get {
			var __peer = _members.StaticFields.GetObjectValue ("MobileScanner.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}
	/// <summary>
	/// JNI class handle for ScannerModelType, taken from _members.
	/// </summary>
	internal static new nint class_ref {
		get => _members.JniPeerType.PeerReference.Handle;
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get => _members;
	}

	/// <summary>
	/// Together with ThresholdType, identifies the Java class and managed type this binding stands
	/// for, for the Java.Lang.Object base.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override nint ThresholdClass {
		get => _members.JniPeerType.PeerReference.Handle;
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get => _members.ManagedPeerType;
	}

	/// <summary>
	/// Runtime entry point for wrapping an existing Java constant; transfer says whether the
	/// wrapper takes over the reference.
	/// </summary>
	internal ScannerModelType (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (
			javaReference, transfer)
	{
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType ValueOf (string name)
	{
		// The Java string made from the name is deleted in finally, even if valueOf throws because
		// no constant has exactly that name.
		var native_name = global::Android.Runtime.JNIEnv.NewString (name);
		try {
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelType']/method[@name='values' and count(parameter)=0]"
	[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType[] Values ()
	{
		// values() takes no arguments, so null is passed; the returned Java array becomes a
		// managed array of the three wrappers in declaration order.
		const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;";
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType));
	}

	/// <summary>
	/// Shared member table for this type; the Java class name it holds must match the one in every
	/// id string used above.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScannerModelType", typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType));
}
