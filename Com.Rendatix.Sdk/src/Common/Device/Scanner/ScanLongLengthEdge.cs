/*
 * Exposes the Java enum ScanLongLengthEdge to C# by forwarding each member over JNI through the
 * shared _members table, which looks up fields and methods by "name.signature" strings. Constants
 * come from Java static fields. The per-constant length is read and written directly on the Java
 * object. Lookups by number, by name or for the full set call the Java static methods. Each Java
 * local reference that comes back is handed to GetObject or GetArray with TransferLocalRef, so the
 * wrapper takes it over and the caller never deletes it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner;

// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']"
[global::Android.Runtime.Register("com/rendatix/sdk/common/device/scanner/ScanLongLengthEdge", DoNotGenerateAcw = true)]
public sealed class ScanLongLengthEdge : global::Java.Lang.Enum {


	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']/field[@name='NoSupport']"
	[global::Android.Runtime.Register ("NoSupport")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge? NoSupport {
		// Reads the static field by its JNI name and type signature and wraps the returned local
		// reference; the property is declared nullable, so callers should check the result before
		// use.
		get  {
			var __peer = _members.StaticFields.GetObjectValue ("NoSupport.Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']/field[@name='Support863mm']"
	[global::Android.Runtime.Register ("Support863mm")]
	public static global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge? Support863mm {
		// Same lookup as NoSupport, against the Support863mm static field; every read refers to
		// the one Java constant of that name.
		get  {
			var __peer = _members.StaticFields.GetObjectValue ("Support863mm.Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;");
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge> (__peer.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']/field[@name='length']"
	[global::Android.Runtime.Register ("length")]
	public int Length {
		// "I" is the JNI signature for int; the value lives in the Java object and is fetched on
		// each read, so there is no managed copy to go stale.
		get {
			var __id = "length.I";
			return _members.InstanceFields.GetInt32Value (__id, this);
		}
		// Writing Length changes the field on the Java enum constant itself, and since each
		// constant is a single shared instance, the new value is seen by every holder of that
		// constant, including any Scanner whose LongLengthScanSupport points at it.
		set {
			var __id = "length.I";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}
	/// <summary>
	/// JNI class handle for this enum, taken from _members; declared new so it hides the inherited
	/// class_ref for this type.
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
	/// Together with ThresholdType, reports to the Java.Lang.Object base which Java class and which
	/// managed type this binding stands for.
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
	/// Used by the runtime to wrap an existing Java reference; transfer says whether the wrapper
	/// takes over that reference or leaves it with the caller, and being internal, only the binding
	/// creates instances.
	/// </summary>
	internal ScanLongLengthEdge (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (
			javaReference, transfer)
	{
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge FromValue (int v)
	{
		// The int is packed into a one-slot stack buffer for the Java static fromValue; which
		// constant a number maps to, and the result for a number that matches none, are decided on
		// the Java side.
		const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;";
		var __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (v);
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
		return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge ValueOf (string name)
	{
		// The name becomes a Java string local reference, which the finally block deletes even if
		// the Java call throws; a Java enum valueOf needs the exact constant name, for example
		// "Support863mm", and throws for any other.
		var native_name = global::Android.Runtime.JNIEnv.NewString (name);
		try {
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanLongLengthEdge']/method[@name='values' and count(parameter)=0]"
	[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge[] Values ()
	{
		// Java's values() returns a fresh array in declaration order; GetArray turns it into a
		// managed array of wrappers and, under TransferLocalRef, releases the Java array
		// reference.
		const string __id = "values.()[Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;";
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge));
	}

	/// <summary>
	/// Built once and shared by all instances; the class name must match the Java class, because
	/// every id string above is resolved against it when the call is made.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScanLongLengthEdge", typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge));
}
