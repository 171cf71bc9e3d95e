/*
 * Wraps a Java scan-command object so that C# code can read and write its fields and call three of
 * its methods through JNI. Each property reads or writes one Java instance field through the
 * shared static _members. The field is found by a string made of its name, a dot and its JNI type
 * descriptor. Primitive fields pass values directly, while object fields cross as local references
 * that are either handed to a wrapper or deleted after use. FinalizeScanArea, SetDocumentSize and
 * Validate forward calls to Java, and each has a static handler and n_ method that let Java call
 * back into a managed override. Every member works on the Java object behind Handle, which the
 * parameterless constructor creates or the handle constructor adopts.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandContext", DoNotGenerateAcw=true)]
	public partial class ScanCommandContext : global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='Area']"
		[Register ("Area")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanArea Area {
			// Reads the Area field as a new local reference. GetObject with TransferLocalRef takes
			// over that reference, so the caller gets a managed ScanArea wrapper and no local
			// reference is left behind in this frame.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanArea> (_members.InstanceFields.GetObjectValue ("Area.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanArea;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Nothing is kept on the C# side when writing Area, so a later get returns whatever
			// the Java field holds at that moment, including changes made by Java code.
			set {
				// ToLocalJniHandle makes a fresh local reference to the Java peer of value. A null
				// value gives a zero handle, which writes Java null into the field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				// The try/finally pairs the created local reference with a delete even when
				// SetValue throws. JNI local reference slots are limited and are otherwise
				// reclaimed only when the native frame returns.
				try {
					_members.InstanceFields.SetValue ("Area.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanArea;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Deleting the local reference does not clear the field, because once SetValue
					// returns the Java field holds its own reference to the object.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='AutoDocumentSizeScan']"
		[Register ("AutoDocumentSizeScan")]
		public bool AutoDocumentSizeScan {
			get {
				// The string is the field name, a dot, then the JNI descriptor Z for boolean. Name
				// and descriptor must match the Java field exactly, including the capital A, or
				// the field lookup fails at run time.
				return _members.InstanceFields.GetBooleanValue ("AutoDocumentSizeScan.Z", this);
			}
			set {
				// A primitive field needs no reference handling: the bool is passed by value, so
				// there is no local reference to create or delete.
				_members.InstanceFields.SetValue ("AutoDocumentSizeScan.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='Compression']"
		[Register ("Compression")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression Compression {
			get {
				// Same shape as Area: the local reference from GetObjectValue becomes owned by the
				// returned DataCompression wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (_members.InstanceFields.GetObjectValue ("Compression.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Compression, Jpeg and Mode share the setter shape of Area. Only the field name
				// and the nested ScanCommandParameters type in the descriptor differ.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Compression.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='Jpeg']"
		[Register ("Jpeg")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression Jpeg {
			get {
				// An object descriptor is L, the slash-separated Java class name, and a semicolon.
				// For a nested Java class, $ separates the outer and inner names, as in
				// ScanCommandParameters$JpegCompression.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression> (_members.InstanceFields.GetObjectValue ("Jpeg.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Jpeg.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='Mode']"
		[Register ("Mode")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode Mode {
			get {
				// No value is cached, so each get of Mode makes a fresh JNI field read.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (_members.InstanceFields.GetObjectValue ("Mode.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Mode.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='Region']"
		[Register ("Region")]
		public global::Com.Rendatix.Sdk.Common.Device.CountrySpec Region {
			get {
				// CountrySpec lives in the device package rather than in ScanCommandParameters, so
				// its descriptor uses that package path. The C# type and the descriptor must name
				// the same Java class.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.CountrySpec> (_members.InstanceFields.GetObjectValue ("Region.Lcom/rendatix/sdk/common/device/CountrySpec;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Region.Lcom/rendatix/sdk/common/device/CountrySpec;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='Special']"
		[Register ("Special")]
		public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode Special {
			get {
				// ScanSpecialMode comes from the device scanner package, so this descriptor's path
				// differs from the scancommand types above even though the access pattern is
				// identical.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanSpecialMode> (_members.InstanceFields.GetObjectValue ("Special.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Special.Lcom/rendatix/sdk/common/device/scanner/ScanSpecialMode;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='brightness']"
		[Register ("brightness")]
		public int Brightness {
			get {
				return _members.InstanceFields.GetInt32Value ("brightness.I", this);
			}
			set {
				// No range check is made here: any int, including negatives or zero, is written to
				// the Java field as given.
				_members.InstanceFields.SetValue ("brightness.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='contrast']"
		[Register ("contrast")]
		public int Contrast {
			get {
				// C# int and Java int are both signed 32-bit, so the value crosses with no
				// conversion and cannot overflow.
				return _members.InstanceFields.GetInt32Value ("contrast.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("contrast.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='detectErrors']"
		[Register ("detectErrors")]
		public global::System.Collections.IList DetectErrors {
			get {
				// The descriptor types the field as java.util.List, so the getter wraps the
				// returned local reference with JavaList.FromJniHandle instead of GetObject. It
				// exposes the list as a non-generic IList whose element type this code does not
				// fix.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("detectErrors.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// JavaList.ToLocalJniHandle turns the IList into a local reference to a Java list.
				// The DeleteLocalRef in finally releases that reference after the field is set.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("detectErrors.Ljava/util/List;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='documentSize']"
		[Register ("documentSize")]
		public global::Com.Rendatix.Sdk.Common.Device.MediaSize DocumentSize {
			get {
				// documentSize can also be changed through SetDocumentSize below. This property
				// reads and writes the Java field directly and does not go through the Java
				// setDocumentSize method.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.InstanceFields.GetObjectValue ("documentSize.Lcom/rendatix/sdk/common/device/MediaSize;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("documentSize.Lcom/rendatix/sdk/common/device/MediaSize;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='duplex']"
		[Register ("duplex")]
		public global::Com.Rendatix.Sdk.Common.Device.Duplex Duplex {
			get {
				// The C# property and its type share the name Duplex. The L…/Duplex; descriptor is
				// what selects the Java class.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Duplex> (_members.InstanceFields.GetObjectValue ("duplex.Lcom/rendatix/sdk/common/device/Duplex;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("duplex.Lcom/rendatix/sdk/common/device/Duplex;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='groundColorCorrectionLevel']"
		[Register ("groundColorCorrectionLevel")]
		public int GroundColorCorrectionLevel {
			get {
				// A plain int field read and written by value, like brightness and contrast; no
				// bounds are applied on this side.
				return _members.InstanceFields.GetInt32Value ("groundColorCorrectionLevel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("groundColorCorrectionLevel.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='hADFAlignment']"
		[Register ("hADFAlignment")]
		public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment HADFAlignment {
			get {
				// hADFAlignment and hFBAlignment have the same HorizontalAlignment type but are
				// separate Java fields. The field name before the dot is the only thing that keeps
				// the two properties apart.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (_members.InstanceFields.GetObjectValue ("hADFAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("hADFAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='hFBAlignment']"
		[Register ("hFBAlignment")]
		public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment HFBAlignment {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (_members.InstanceFields.GetObjectValue ("hFBAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// Each alignment accessor names its field in its own string literal, so the
					// getter and setter strings must be changed together to stay on the same
					// field.
					_members.InstanceFields.SetValue ("hFBAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='modelSize']"
		[Register ("modelSize")]
		public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize ModelSize {
			get {
				// ScannerModelSize and ScannerModelType, below, both come from the device scanner
				// package and use the same wrap-on-get, delete-after-set reference handling.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (_members.InstanceFields.GetObjectValue ("modelSize.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("modelSize.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='modelType']"
		[Register ("modelType")]
		public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType ModelType {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (_members.InstanceFields.GetObjectValue ("modelType.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("modelType.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='paperSource']"
		[Register ("paperSource")]
		public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource PaperSource {
			get {
				// The getter returns a wrapper for the current paperSource value. A Java null in
				// the field produces a zero handle before wrapping.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (_members.InstanceFields.GetObjectValue ("paperSource.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("paperSource.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='resolution']"
		[Register ("resolution")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanResolution Resolution {
			get {
				// ScanResolution is a nested type of ScanCommandParameters, hence the $ in its
				// descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanResolution> (_members.InstanceFields.GetObjectValue ("resolution.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanResolution;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("resolution.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanResolution;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='scanProtocol']"
		[Register ("scanProtocol")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol {
			get {
				// ProtocolGeneration, like the other nested types, is reached through the base
				// class name, while the field itself is declared on ScanCommandContext.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.InstanceFields.GetObjectValue ("scanProtocol.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("scanProtocol.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='sideMargin']"
		[Register ("sideMargin")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanDocumentSideMargin SideMargin {
			get {
				// Same reference handling as every other object field: the getter's local
				// reference goes to the wrapper, and the setter's is deleted in finally.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanDocumentSideMargin> (_members.InstanceFields.GetObjectValue ("sideMargin.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanDocumentSideMargin;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("sideMargin.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanDocumentSideMargin;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='vADFAlignment']"
		[Register ("vADFAlignment")]
		public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment VADFAlignment {
			get {
				// vADFAlignment and vFBAlignment mirror the horizontal pair: they have the same
				// VerticalAlignment type and are told apart only by the field name in the string.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.InstanceFields.GetObjectValue ("vADFAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("vADFAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/field[@name='vFBAlignment']"
		[Register ("vFBAlignment")]
		public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment VFBAlignment {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.InstanceFields.GetObjectValue ("vFBAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("vFBAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Gives the JNI handle of this Java class. The new modifier hides the inherited
		/// ScanCommandParameters member, so code here resolves to ScanCommandContext's class rather
		/// than the base one.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own _members makes code that goes through JniPeerMembers look up
		/// fields and methods on ScanCommandContext. The attributes only hide the member from the
		/// debugger and editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name this Java class and its managed type.
		/// Java.Lang.Object uses them in its checks on instances whose managed type is a subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object: javaReference is its handle, and transfer says whether
		/// this wrapper takes over that reference or leaves it with the caller. No Java constructor
		/// runs on this path.
		/// </summary>
		protected ScanCommandContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/constructor[@name='ScanCommandContext' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanCommandContext () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI signature of the Java no-argument constructor: ()V means no parameters and a
			// void return.
			const string __id = "()V";

			// The base call passed a zero handle, so Handle is normally still zero here. If it is
			// already set, this object already has a Java peer and a second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type rather than typeof(ScanCommandContext) lets a managed
			// subclass get a Java object of its own registered Java type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// SetHandle with TransferLocalRef takes over the local reference from
			// StartCreateInstance. It has to run before FinishCreateInstance, which works on this
			// object's handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same ()V signature and no arguments.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// One JniPeerMembers per class, shared by all instances. Every field string and method id
		/// in this class is looked up against the Java class named here, so the name must match the
		/// Register attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandContext", typeof (ScanCommandContext));

		/// <summary>
		/// Holds the delegate Java uses to reach FinalizeScanArea on a managed object. It stays
		/// null until the handler below is first asked for it.
		/// </summary>
		static Delegate? cb_finalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on FinalizeScanArea names this method, so the runtime calls it to
		/// obtain the native callback. The delegate is created on the first call and the same one
		/// is returned afterwards.
		/// </summary>
		static Delegate GetFinalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_Handler ()
		{
			if (cb_finalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_ == null)
				cb_finalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FinalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_);
			return cb_finalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_;
		}

		/// <summary>
		/// Entry point for calls from Java. Both handles belong to the JNI caller, so GetObject
		/// uses DoNotTransfer and nothing is deleted here. The call then goes through the virtual
		/// FinalizeScanArea, so a managed override receives it.
		/// </summary>
		static void n_FinalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scannerInformation)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScannerInformation? scannerInformation = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScannerInformation> (native_scannerInformation, JniHandleOwnership.DoNotTransfer)!;
			__this.FinalizeScanArea (scannerInformation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/method[@name='finalizeScanArea' and parameter[1][@type='com.rendatix.sdk.common.socket.scan.scancommand.ScanCommandParameters.ScannerInformation']]"
		[Register ("finalizeScanArea", "(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScannerInformation;)V", "GetFinalizeScanArea_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandParameters_ScannerInformation_Handler")]
		public virtual unsafe void FinalizeScanArea (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScannerInformation? scannerInformation)
		{
			// The id joins the Java method name and its JNI signature: one ScannerInformation
			// object argument and a void return.
			const string __id = "finalizeScanArea.(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScannerInformation;)V";
			try {
				// JNI call arguments are passed as an array of JniArgumentValue. One stack slot
				// holds the single argument and disappears when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null scannerInformation is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (scannerInformation == null ? IntPtr.Zero : ((global::Java.Lang.Object) scannerInformation).Handle);
				// Calls the Java finalizeScanArea method on this object's Java peer with the
				// prepared argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps scannerInformation reachable until the Java call has returned,
				// so its wrapper is not finalized and its handle released while Java still uses
				// it.
				global::System.GC.KeepAlive (scannerInformation);
			}
		}

		/// <summary>
		/// Lazily created callback cache for setDocumentSize, filled the same way as the one for
		/// finalizeScanArea.
		/// </summary>
		static Delegate? cb_setDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_;
#pragma warning disable 0169
		static Delegate GetSetDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_Handler ()
		{
			if (cb_setDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_ == null)
				cb_setDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_);
			return cb_setDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_;
		}

		/// <summary>
		/// The ds handle is owned by the Java caller, so it is wrapped with DoNotTransfer before
		/// the virtual SetDocumentSize is called on the managed object.
		/// </summary>
		static void n_SetDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ds)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Device.MediaSize? ds = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (native_ds, JniHandleOwnership.DoNotTransfer)!;
			__this.SetDocumentSize (ds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/method[@name='setDocumentSize' and parameter[1][@type='com.rendatix.sdk.common.device.MediaSize']]"
		[Register ("setDocumentSize", "(Lcom/rendatix/sdk/common/device/MediaSize;)V", "GetSetDocumentSize_Lcom_rendatix_sdk_common_device_MediaSize_Handler")]
		public virtual unsafe void SetDocumentSize (global::Com.Rendatix.Sdk.Common.Device.MediaSize? ds)
		{
			const string __id = "setDocumentSize.(Lcom/rendatix/sdk/common/device/MediaSize;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ds becomes a zero handle, so Java receives null.
				__args [0] = new JniArgumentValue (ds == null ? IntPtr.Zero : ((global::Java.Lang.Object) ds).Handle);
				// This goes through the Java method, unlike the DocumentSize property, which
				// writes the field directly.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps ds alive across the JNI call so its handle stays valid until Java returns.
				global::System.GC.KeepAlive (ds);
			}
		}

		static Delegate? cb_validate;
#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PP_V cast matches a callback taking only the JNI environment and the
		/// this pointer, since validate has no parameters.
		/// </summary>
		static Delegate GetValidateHandler ()
		{
			if (cb_validate == null)
				cb_validate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Validate);
			return cb_validate;
		}

		/// <summary>
		/// Wraps the Java this pointer without taking ownership and calls the virtual Validate, so
		/// a managed override runs when Java calls validate.
		/// </summary>
		static void n_Validate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Validate ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandContext']/method[@name='validate' and count(parameter)=0]"
		[Register ("validate", "()V", "GetValidateHandler")]
		public virtual unsafe void Validate ()
		{
			// ()V means no parameters and a void return. With no arguments, the argument pointer
			// passed below is null.
			const string __id = "validate.()V";
			try {
				// Calls the Java validate method on this object's peer; nothing is returned to the
				// caller.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
	}
}
