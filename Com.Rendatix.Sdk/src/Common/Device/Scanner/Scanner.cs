/*
 * Mirrors the serializable Java class Scanner, a record of scanner features. It holds boolean
 * support flags, an int protocol version, enum values for long-length scanning, model size, model
 * type and horizontal and vertical alignment (each alignment also with an ADF variant), a
 * capabilities object and a list of hardware errors. Every property reads or writes the matching
 * Java instance field on each access through _members, so the state lives only in the Java object
 * and the wrapper caches nothing. Object setters create a temporary local reference, store it in
 * the field and delete it in a finally block; this works because the Java field keeps its own
 * reference. Instances come from the public no-argument constructor, or are wrapped by the runtime
 * through the protected one.
 */
using System;
using System.Collections;
using Android.Runtime;
using Com.Rendatix.Sdk.Common.Device;
using Java.IO;

namespace Com.Rendatix.Sdk.Common.Device.Scanner;

// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']"
[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/Scanner", DoNotGenerateAcw=true)]
public class Scanner : global::Java.Lang.Object, global::Java.IO.ISerializable {


	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='autoDocumentCropSupport']"
	[global::Android.Runtime.Register ("autoDocumentCropSupport")]
	public bool AutoDocumentCropSupport {
		// "Z" is the JNI signature for boolean; the Java field is read on every access, so a
		// change made from Java shows up at once.
		get {
			var __id = "autoDocumentCropSupport.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		// Writes straight into the Java field; there is no managed copy to keep in sync.
		set {
			var __id = "autoDocumentCropSupport.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='autoDocumentSizeScanSupport']"
	[global::Android.Runtime.Register ("autoDocumentSizeScanSupport")]
	public bool AutoDocumentSizeScanSupport {
		// Reads the autoDocumentSizeScanSupport boolean field in the same way as
		// AutoDocumentCropSupport, on each access.
		get {
			var __id = "autoDocumentSizeScanSupport.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		set {
			var __id = "autoDocumentSizeScanSupport.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='capabilities']"
	[global::Android.Runtime.Register ("capabilities")]
	public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanCapabilities? Capabilities {
		// Gets a local reference to the ScanCapabilities object held in the field, which GetObject
		// takes over; the result is nullable, so an unset field must be handled by the caller.
		get {
			const string __id = "capabilities.Lcom/rendatix/sdk/common/device/scanner/ScanCapabilities;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanCapabilities> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		// ToLocalJniHandle gives a temporary local reference to the value; once SetValue stores
		// it, the Java field holds its own reference, so the finally block frees the temporary one
		// even if SetValue throws.
		set {
			const string __id = "capabilities.Lcom/rendatix/sdk/common/device/scanner/ScanCapabilities;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='deviceGroundColorCorrection']"
	[global::Android.Runtime.Register ("deviceGroundColorCorrection")]
	public bool DeviceGroundColorCorrection {
		// Boolean field deviceGroundColorCorrection, read from the Java object on each access.
		get {
			var __id = "deviceGroundColorCorrection.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		set {
			var __id = "deviceGroundColorCorrection.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='deviceWhitePageRemove']"
	[global::Android.Runtime.Register ("deviceWhitePageRemove")]
	public bool DeviceWhitePageRemove {
		// Boolean field deviceWhitePageRemove, read from the Java object on each access.
		get {
			var __id = "deviceWhitePageRemove.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		set {
			var __id = "deviceWhitePageRemove.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='hardwareErrors']"
	[global::Android.Runtime.Register ("hardwareErrors")]
	public global::System.Collections.IList? HardwareErrors {
		// The java.util.List field is surfaced as a non-generic IList, so callers cast each
		// element themselves; the property is nullable for an unset field.
		get {
			const string __id = "hardwareErrors.Ljava/util/List;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		// JavaList.ToLocalJniHandle turns the managed list into a Java list local reference; the
		// field keeps its own reference, so the temporary one is deleted in finally.
		set {
			const string __id = "hardwareErrors.Ljava/util/List;";
			var __dest = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='longLengthScanSupport']"
	[global::Android.Runtime.Register ("longLengthScanSupport")]
	public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge? LongLengthScanSupport {
		// Returns the ScanLongLengthEdge constant stored for this scanner; its Length can then be
		// read from that constant.
		get {
			const string __id = "longLengthScanSupport.Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		// Stores a reference to the shared Java enum constant, with the same temporary-reference
		// handling as the Capabilities setter.
		set {
			const string __id = "longLengthScanSupport.Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='modelHorizontalAlignment']"
	[global::Android.Runtime.Register ("modelHorizontalAlignment")]
	public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment? ModelHorizontalAlignment {
		// Alignment for the plain model; the ADF variant below is a separate Java field, so
		// setting one leaves the other unchanged.
		get {
			const string __id = "modelHorizontalAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "modelHorizontalAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='modelHorizontalAlignmentADF']"
	[global::Android.Runtime.Register ("modelHorizontalAlignmentADF")]
	public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment? ModelHorizontalAlignmentADF {
		// Separate field from ModelHorizontalAlignment, read and written on its own.
		get {
			const string __id = "modelHorizontalAlignmentADF.Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "modelHorizontalAlignmentADF.Lcom/rendatix/sdk/common/device/HorizontalAlignment;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='modelSize']"
	[global::Android.Runtime.Register ("modelSize")]
	public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize? ModelSize {
		// Holds one of the ScannerModelSize constants, such as A4; the property type is nullable,
		// so callers should check it.
		get {
			const string __id = "modelSize.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "modelSize.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='modelType']"
	[global::Android.Runtime.Register ("modelType")]
	public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType? ModelType {
		// Holds one of the ScannerModelType constants, such as DocumentScanner; the property type
		// is nullable.
		get {
			const string __id = "modelType.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "modelType.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='modelVerticalAlignment']"
	[global::Android.Runtime.Register ("modelVerticalAlignment")]
	public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment? ModelVerticalAlignment {
		// Vertical counterpart of ModelHorizontalAlignment; it too has an independent ADF field
		// below.
		get {
			const string __id = "modelVerticalAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "modelVerticalAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='modelVerticalAlignmentADF']"
	[global::Android.Runtime.Register ("modelVerticalAlignmentADF")]
	public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment? ModelVerticalAlignmentADF {
		// Separate field from ModelVerticalAlignment; writing one never changes the other.
		get {
			const string __id = "modelVerticalAlignmentADF.Lcom/rendatix/sdk/common/device/VerticalAlignment;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "modelVerticalAlignmentADF.Lcom/rendatix/sdk/common/device/VerticalAlignment;";
			var __dest = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (__dest));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__dest);
			}
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='multiPaperFeedDetect']"
	[global::Android.Runtime.Register ("multiPaperFeedDetect")]
	public bool MultiPaperFeedDetect {
		// Boolean field multiPaperFeedDetect, read from the Java object on each access.
		get {
			var __id = "multiPaperFeedDetect.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		set {
			var __id = "multiPaperFeedDetect.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/field[@name='protocolVersion']"
	[global::Android.Runtime.Register ("protocolVersion")]
	public int ProtocolVersion {
		// "I" is the JNI int signature; the setter stores the given value as is, with no range
		// check on this side.
		get {
			var __id = "protocolVersion.I";
			return _members.InstanceFields.GetInt32Value (__id, this);
		}
		set {
			var __id = "protocolVersion.I";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}
	/// <summary>
	/// JNI class handle for Scanner, taken from _members.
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
	/// type this binding represents.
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
	/// Wraps an existing Java Scanner reference for the runtime or a subclass; transfer says who
	/// owns that reference afterwards.
	/// </summary>
	protected Scanner (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (
			javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='Scanner']/constructor[@name='Scanner' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe Scanner () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Handle is non-zero only if this peer was bound to a Java object before the constructor
		// body ran; returning then avoids creating a second Java instance.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		const string __id = "()V";
		// StartCreateInstance allocates the Java object for the "()V" constructor, using this
		// object's runtime type.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		// The handle is bound, taking over the local reference, before the Java constructor runs,
		// so this peer is already registered if the constructor calls back into managed code.
		SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		// FinishCreateInstance runs the Java no-argument constructor on the object allocated
		// above.
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// Created once per type; the class name must match the Java class, since every field id used
	/// by the properties is resolved against it at call time.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/sdk/common/device/scanner/Scanner", typeof (global::Com.Rendatix.Sdk.Common.Device.Scanner.Scanner));
}
