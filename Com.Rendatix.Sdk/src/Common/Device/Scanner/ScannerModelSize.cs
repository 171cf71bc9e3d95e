/*
 * Wraps the Java enum ScannerModelSize, whose three constants A3, A4 and B4 are read from Java
 * static fields. A constant converts to a number through the Java instance method toValue, and a
 * number converts back through the static fromValue. valueOf and values look constants up by name
 * or list them all. Every call goes over JNI through _members, and each Java local reference that
 * comes back is passed with TransferLocalRef, so the wrapper owns it and the caller frees nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner;

// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']"
[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScannerModelSize", DoNotGenerateAcw=true)]
public sealed class ScannerModelSize : global::Java.Lang.Enum {


	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/field[@name='A3']"
	[global::Android.Runtime.Register ("A3")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize A3 {
		// The null-forgiving operator declares the result non-null, which relies on the Java
		// static field A3 always being initialised.
		get {
			var __peer = _members.StaticFields.GetObjectValue ("A3.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/field[@name='A4']"
	[global::Android.Runtime.Register ("A4")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize A4 {
		// Fetches the A4 static field and marks the result non-null in the same way as A3.
		get {
			var __peer = _members.StaticFields.GetObjectValue ("A4.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/field[@name='B4']"
	[global::Android.Runtime.Register ("B4")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize B4 {
		// Fetches the B4 static field; as with A3 and A4, the property type carries no null.
		get {
			var __peer = _members.StaticFields.GetObjectValue ("B4.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		}
	}
	/// <summary>
	/// JNI class handle for ScannerModelSize, taken from _members.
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
	/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and managed
	/// type this wrapper is bound to.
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
	/// Used by the runtime to wrap an existing Java constant, with transfer stating ownership of
	/// the reference; being internal, outside code cannot create extra instances.
	/// </summary>
	internal ScannerModelSize (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (
			javaReference, transfer)
	{
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize FromValue (int v)
	{
		// Passes the number as a single JNI int argument to Java fromValue; the result is marked
		// non-null with !, but which number gives which size, and what an unmatched number does,
		// is decided in Java.
		const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;";
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (v);
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
		return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/method[@name='toValue' and count(parameter)=0]"
	[global::Android.Runtime.Register ("toValue", "()I", "")]
	public unsafe int ToValue ()
	{
		// "()I" means no arguments and an int result; InvokeAbstractInt32Method makes a plain
		// virtual Java call on this constant and returns the number that fromValue accepts.
		const string __id = "toValue.()I";
		return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize ValueOf (string name)
	{
		// Converts the name to a Java string, which finally always deletes; a Java enum valueOf
		// needs an exact constant name such as "A4", and throws for anything else.
		var native_name = global::Android.Runtime.JNIEnv.NewString (name);
		try {
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScannerModelSize']/method[@name='values' and count(parameter)=0]"
	[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize[] Values ()
	{
		// Calls Java values(), which yields a new array each time, and turns it into a managed
		// array in declaration order.
		const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;";
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize));
	}

	/// <summary>
	/// One shared member table per type; its Java class name must agree with the id strings above,
	/// or the lookups fail when called.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScannerModelSize", typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize));
}
