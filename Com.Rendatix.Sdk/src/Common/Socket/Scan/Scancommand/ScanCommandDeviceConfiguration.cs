/*
 * Exposes a Java scanner configuration object to C# by mapping each of its Java instance fields to
 * a property that is read and written by field name and JNI type signature through the shared
 * static _members table. Getters fetch a local reference to the field value and hand its ownership
 * to a managed wrapper. Setters build a local reference from the managed value, store it in the
 * field and release that reference in a finally block. The constructors create the Java object and
 * bind it to this wrapper, and Validate forwards to the Java validate method, while a cached
 * native callback lets Java calls to validate reach a C# override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {

	/// <summary>
	/// <para>Sets device configuration information. It must be used after the WIA Scan and before the Device Scan.</para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandDeviceConfiguration
	/// </java-name>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandDeviceConfiguration", DoNotGenerateAcw=true)]
	public class ScanCommandDeviceConfiguration : global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters {

		/// <summary>
		/// Holds the native callback delegate for validate. It stays null until
		/// GetValidate_..._Handler first runs, and keeping it in a static field keeps the delegate
		/// referenced for as long as native code may call it.
		/// </summary>
		static Delegate? cb_validate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_;
		/// <summary>
		/// <para>Maximum document count of ADF</para>
		/// </summary>
		/// <java-name>
		/// ADFDocumentsCapacity
		/// </java-name>
		[global::Android.Runtime.Register ("ADFDocumentsCapacity")]
		public global::Java.Lang.Integer? ADFDocumentsCapacity {
			get {
					// The key is the Java field name, a dot, and its JNI descriptor.
					// Ljava/lang/Integer; is a boxed Integer, so the field can hold null and the
					// property is nullable rather than an int. TransferLocalRef gives the local
					// reference returned by GetObjectValue to the wrapper, which releases it, so
					// no DeleteLocalRef is needed here.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFDocumentsCapacity.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed value is turned into a fresh local JNI reference that this setter
				// owns. Unlike in the getter, nothing takes that reference over, so it has to be
				// freed below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFDocumentsCapacity.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					// Runs even if SetValue throws, so repeated writes do not pile up references
					// in the thread's limited JNI local reference table. The Java field keeps its
					// own reference to the stored object, so deleting this local one does not
					// clear the field.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Maximum scanning height of ADF duplex</para>
		/// </summary>
		/// <java-name>
		/// ADFDuplexMaxScanHeight
		/// </java-name>
		[global::Android.Runtime.Register ("ADFDuplexMaxScanHeight")]
		public global::Java.Lang.Integer? ADFDuplexMaxScanHeight {
			get {
					// Uses the same read path as ADFDocumentsCapacity. A stored 0 and an unset
					// field (null) are different states, so code comparing sizes must check for
					// null before calling IntValue.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFDuplexMaxScanHeight.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFDuplexMaxScanHeight.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Maximum scanning width of ADF duplex</para>
		/// </summary>
		/// <java-name>
		/// ADFDuplexMaxScanWidth
		/// </java-name>
		[global::Android.Runtime.Register ("ADFDuplexMaxScanWidth")]
		public global::Java.Lang.Integer? ADFDuplexMaxScanWidth {
			get {
					// The ADF duplex and simplex width and height limits are eight separate
					// fields. Nothing in this wrapper keeps a minimum below its maximum, because
					// each setter writes only its own field.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFDuplexMaxScanWidth.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFDuplexMaxScanWidth.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Minimum scanning height of ADF duplex</para>
		/// </summary>
		/// <java-name>
		/// ADFDuplexMinScanHeight
		/// </java-name>
		[global::Android.Runtime.Register ("ADFDuplexMinScanHeight")]
		public global::Java.Lang.Integer? ADFDuplexMinScanHeight {
			get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFDuplexMinScanHeight.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFDuplexMinScanHeight.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Minimum scanning width of ADF duplex</para>
		/// </summary>
		/// <java-name>
		/// ADFDuplexMinScanWidth
		/// </java-name>
		[global::Android.Runtime.Register ("ADFDuplexMinScanWidth")]
		public global::Java.Lang.Integer? ADFDuplexMinScanWidth {
			get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFDuplexMinScanWidth.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFDuplexMinScanWidth.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Maximum scanning height of ADF simplex</para>
		/// </summary>
		/// <java-name>
		/// ADFSimplexMaxScanHeight
		/// </java-name>
		[global::Android.Runtime.Register ("ADFSimplexMaxScanHeight")]
		public global::Java.Lang.Integer? ADFSimplexMaxScanHeight {
			get {
					// The simplex limits use the same Integer descriptor as the duplex ones. A
					// mistyped name or descriptor string here would make the field lookup fail at
					// run time, when the property is first used, rather than at compile time.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFSimplexMaxScanHeight.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFSimplexMaxScanHeight.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Maximum scanning width of ADF simplex</para>
		/// </summary>
		/// <java-name>
		/// ADFSimplexMaxScanWidth
		/// </java-name>
		[global::Android.Runtime.Register ("ADFSimplexMaxScanWidth")]
		public global::Java.Lang.Integer? ADFSimplexMaxScanWidth {
			get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFSimplexMaxScanWidth.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFSimplexMaxScanWidth.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Minimum scanning height of ADF simplex</para>
		/// </summary>
		/// <java-name>
		/// ADFSimplexMinScanHeight
		/// </java-name>
		[global::Android.Runtime.Register ("ADFSimplexMinScanHeight")]
		public global::Java.Lang.Integer? ADFSimplexMinScanHeight {
			get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFSimplexMinScanHeight.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFSimplexMinScanHeight.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Minimum scanning width of ADF simplex</para>
		/// </summary>
		/// <java-name>
		/// ADFSimplexMinScanWidth
		/// </java-name>
		[global::Android.Runtime.Register ("ADFSimplexMinScanWidth")]
		public global::Java.Lang.Integer? ADFSimplexMinScanWidth {
			get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("ADFSimplexMinScanWidth.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADFSimplexMinScanWidth.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Horizontal document Alignment of ADF</para>
		/// </summary>
		/// <java-name>
		/// ADF_H
		/// </java-name>
		[global::Android.Runtime.Register ("ADF_H")]
		public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment? AdfH {
			get {
					// The descriptor names HorizontalAlignment in the Java device package. The
					// Java field is ADF_H while the C# property is AdfH, and only the strings here
					// and in the Register attribute have to match the Java side.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (_members.InstanceFields.GetObjectValue ("ADF_H.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADF_H.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Vertical document alignment of ADF</para>
		/// </summary>
		/// <java-name>
		/// ADF_V
		/// </java-name>
		[global::Android.Runtime.Register ("ADF_V")]
		public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment? AdfV {
			get {
					// Pairs with AdfH. The two alignments live in separate fields and are read and
					// written independently.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.InstanceFields.GetObjectValue ("ADF_V.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ADF_V.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Support/Not Support Automatically Determining Size of Copy Documents</para>
		/// </summary>
		/// <java-name>
		/// AutoDocumentSizeScanSupport
		/// </java-name>
		[global::Android.Runtime.Register ("AutoDocumentSizeScanSupport")]
		public bool AutoDocumentSizeScanSupport {
			get {
					// Z is the JNI descriptor for a primitive boolean, so this field can never be
					// null. GetBooleanValue returns the value directly, with no reference to
					// release.
					return _members.InstanceFields.GetBooleanValue ("AutoDocumentSizeScanSupport.Z", this);
			}
			set {
					// A primitive write passes the bool by value, so no local reference is created
					// and no try/finally cleanup is needed.
					_members.InstanceFields.SetValue ("AutoDocumentSizeScanSupport.Z", this, value);
			}
		}

		/// <java-name>
		/// Carrier
		/// </java-name>
		[global::Android.Runtime.Register ("Carrier")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet? Carrier {
			get {
					// $CarrierSheet in the descriptor denotes CarrierSheet nested inside the Java
					// ScanCommandParameters class, which matches the nested C# type in the
					// property signature.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet> (_members.InstanceFields.GetObjectValue ("Carrier.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Carrier.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Scanning range of Bottom edge</para>
		/// </summary>
		/// <java-name>
		/// EdgeBottom
		/// </java-name>
		[global::Android.Runtime.Register ("EdgeBottom")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate? EdgeBottom {
			get {
					// Every get does a fresh JNI field read. The result therefore reflects
					// whatever EdgeCoordinate object the Java field holds at that moment,
					// including one that Java code has put there since the last read.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (_members.InstanceFields.GetObjectValue ("EdgeBottom.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("EdgeBottom.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Scan range of left edge</para>
		/// </summary>
		/// <java-name>
		/// EdgeLeft
		/// </java-name>
		[global::Android.Runtime.Register ("EdgeLeft")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate? EdgeLeft {
			get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (_members.InstanceFields.GetObjectValue ("EdgeLeft.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("EdgeLeft.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Scanning range of Right Edge</para>
		/// </summary>
		/// <java-name>
		/// EdgeRight
		/// </java-name>
		[global::Android.Runtime.Register ("EdgeRight")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate? EdgeRight {
			get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (_members.InstanceFields.GetObjectValue ("EdgeRight.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("EdgeRight.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>scan range of top edge</para>
		/// </summary>
		/// <java-name>
		/// EdgeTop
		/// </java-name>
		[global::Android.Runtime.Register ("EdgeTop")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate? EdgeTop {
			get {
					// EdgeTop is the last of four independent edge fields, and setting one of them
					// leaves the other three unchanged.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (_members.InstanceFields.GetObjectValue ("EdgeTop.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("EdgeTop.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("ErrorDetects")]
		public global::System.Collections.IList? ErrorDetects {
			get {
					// Ljava/util/List; is a raw java.util.List, so the property is a non-generic
					// IList whose element types this wrapper does not check. As with the object
					// getters, the local reference is handed over to the list wrapper.
					return Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("ErrorDetects.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Lists use JavaList.ToLocalJniHandle rather than JNIEnv.ToLocalJniHandle so that
				// a managed IList can be turned into a Java List reference. The resulting local
				// reference is still released with JNIEnv.DeleteLocalRef below.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ErrorDetects.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Maximum scanning height of Flatbed</para>
		/// </summary>
		/// <java-name>
		/// FBMaxScanHeight
		/// </java-name>
		[global::Android.Runtime.Register ("FBMaxScanHeight")]
		public global::Java.Lang.Integer? FBMaxScanHeight {
			get {
					// The flatbed has only maximum height and width fields here, whereas the ADF
					// has both minimum and maximum limits for simplex and for duplex.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("FBMaxScanHeight.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("FBMaxScanHeight.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Maximum scanning width of Flatbed</para>
		/// </summary>
		/// <java-name>
		/// FBMaxScanWidth
		/// </java-name>
		[global::Android.Runtime.Register ("FBMaxScanWidth")]
		public global::Java.Lang.Integer? FBMaxScanWidth {
			get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("FBMaxScanWidth.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("FBMaxScanWidth.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Horizontal document alignment of Flatbed</para>
		/// </summary>
		/// <java-name>
		/// FB_H
		/// </java-name>
		[global::Android.Runtime.Register ("FB_H")]
		public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment? FbH {
			get {
					// Uses the same HorizontalAlignment type as AdfH but a separate field, so the
					// flatbed and ADF horizontal alignments can hold different values.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (_members.InstanceFields.GetObjectValue ("FB_H.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("FB_H.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Vertical document alignment of FlatBed</para>
		/// </summary>
		/// <java-name>
		/// FB_V
		/// </java-name>
		[global::Android.Runtime.Register ("FB_V")]
		public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment? FbV {
			get {
					// Like FbH, this is independent of its ADF counterpart AdfV.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.InstanceFields.GetObjectValue ("FB_V.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("FB_V.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Support/Not Support ground color correction</para>
		/// </summary>
		/// <java-name>
		/// GroundColorCorrectionSupport
		/// </java-name>
		[global::Android.Runtime.Register ("GroundColorCorrectionSupport")]
		public bool GroundColorCorrectionSupport {
			get {
					return _members.InstanceFields.GetBooleanValue ("GroundColorCorrectionSupport.Z", this);
			}
			set {
					_members.InstanceFields.SetValue ("GroundColorCorrectionSupport.Z", this, value);
			}
		}

		/// <summary>
		/// <para>Settings for detecting long scan of document. This is only applied for Flatbed type.</para>
		/// </summary>
		/// <java-name>
		/// LongEdgeScan
		/// </java-name>
		[global::Android.Runtime.Register ("LongEdgeScan")]
		public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge? LongEdgeScan {
			get {
					// ScanLongLengthEdge comes from the device scanner package, not from
					// ScanCommandParameters, so its descriptor is a plain slash path with no $
					// nesting.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanLongLengthEdge> (_members.InstanceFields.GetObjectValue ("LongEdgeScan.Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("LongEdgeScan.Lcom/rendatix/sdk/common/device/scanner/ScanLongLengthEdge;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Support/Not Support Specifying the Number of Pages to Scan</para>
		/// </summary>
		/// <java-name>
		/// PageCountsSpecify
		/// </java-name>
		[global::Android.Runtime.Register ("PageCountsSpecify")]
		public global::Java.Lang.Boolean? PageCountsSpecify {
			get {
					// Unlike the primitive-boolean support flags, this flag is a boxed Java
					// Boolean and has three states: null, true and false. Callers must handle null
					// before reading booleanValue.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceFields.GetObjectValue ("PageCountsSpecify.Ljava/lang/Boolean;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("PageCountsSpecify.Ljava/lang/Boolean;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Support/Not Support Pushing Scan Button on the Machine</para>
		/// </summary>
		/// <java-name>
		/// PushScanSupport
		/// </java-name>
		[global::Android.Runtime.Register ("PushScanSupport")]
		public bool PushScanSupport {
			get {
					return _members.InstanceFields.GetBooleanValue ("PushScanSupport.Z", this);
			}
			set {
					_members.InstanceFields.SetValue ("PushScanSupport.Z", this, value);
			}
		}

		/// <java-name>
		/// ScanModes
		/// </java-name>
		[global::Android.Runtime.Register ("ScanModes")]
		public global::System.Collections.IList? ScanModes {
			get {
					// Read through the same list path as ErrorDetects. Each get builds a new IList
					// wrapper around the list the field holds at that moment.
					return Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("ScanModes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ScanModes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>
		/// ScanProtocol
		/// </java-name>
		[global::Android.Runtime.Register ("ScanProtocol")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration? ScanProtocol {
			get {
					// ProtocolGeneration is another type nested in the Java ScanCommandParameters
					// class, as shown by the $ in the descriptor.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.InstanceFields.GetObjectValue ("ScanProtocol.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ScanProtocol.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Scan range of the edge of the document when copying, setting 0 will set scan limit to be equal to the document size.</para>
		/// </summary>
		/// <java-name>
		/// SideMargin
		/// </java-name>
		[global::Android.Runtime.Register ("SideMargin")]
		public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanDocumentSideMargin? SideMargin {
			get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanDocumentSideMargin> (_members.InstanceFields.GetObjectValue ("SideMargin.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanDocumentSideMargin;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("SideMargin.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanDocumentSideMargin;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>
		/// SpecialScanModes
		/// </java-name>
		[global::Android.Runtime.Register ("SpecialScanModes")]
		public global::System.Collections.IList? SpecialScanModes {
			get {
					// SpecialScanModes is a separate raw list field from ScanModes, so writing one
					// does not change the other.
					return Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("SpecialScanModes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("SpecialScanModes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Information about the size of the scanner model.</para>
		/// </summary>
		/// <java-name>
		/// modelSize
		/// </java-name>
		[global::Android.Runtime.Register ("modelSize")]
		public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize? ModelSize {
			get {
					// The Java field name is lower-case modelSize, while every other field in this
					// class starts with an upper-case letter. The string keys must keep that case
					// to match the Java field.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (_members.InstanceFields.GetObjectValue ("modelSize.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("modelSize.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Gives other code in the assembly the JNI class reference for this Java class, taken from
		/// the _members table, so no separate class lookup is made.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own _members makes the base class resolve fields and methods
		/// against the Java ScanCommandDeviceConfiguration class rather than against
		/// ScanCommandParameters.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111", Justification = "MCW members are manually rooted.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the matching managed type. When
		/// an object's runtime type is a managed subclass, calls are routed against this class so
		/// that they do not loop back into a C# override.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111", Justification = "MCW members are manually rooted.")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111", Justification = "MCW members are manually rooted.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists. The ownership value decides whether this
		/// wrapper takes over the given reference or leaves it to the caller.
		/// </summary>
		protected ScanCommandDeviceConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ScanCommandDeviceConfiguration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already bound, for example when the Java side constructs an
			// instance of a managed subclass, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() instead of a fixed class lets a managed subclass create an
			// instance of its own Java class. SetHandle takes ownership of the local reference
			// from StartCreateInstance and must come before FinishCreateInstance, which is handed
			// this wrapper.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/sdk/common/device/scanner/Scanner;)V", "")]
		public unsafe ScanCommandDeviceConfiguration (global::Com.Rendatix.Sdk.Common.Device.Scanner.Scanner? scanner) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null scanner is sent to Java as IntPtr.Zero, a null reference, instead of
				// throwing here. Only the raw handle goes into __args, not the managed object.
				__args [0] = new JniArgumentValue ((scanner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) scanner).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/common/device/scanner/Scanner;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/common/device/scanner/Scanner;)V", this, __args);
			} finally {
				// KeepAlive in the finally block keeps the scanner wrapper from being collected,
				// and its handle from being released, while Java may still use the reference
				// passed in __args.
				global::System.GC.KeepAlive (scanner);
			}
		}

		/// <summary>
		/// Found by the name given in the Register attribute on Validate. It builds the delegate
		/// once and then reuses it. JNINativeWrapper.CreateDelegate wraps n_Validate so that a
		/// managed exception is handed to Java instead of crossing the native boundary unhandled.
		/// </summary>
		static Delegate GetValidate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_Handler ()
		{
			if (cb_validate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_ == null)
				cb_validate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Validate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_);
			return cb_validate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_;
		}
		/// <summary>
		/// Entry point when Java calls validate on an object backed by a managed subclass. Here
		/// jnienv is the JNI environment, native__this is the Java object and native_context is the
		/// argument.
		/// </summary>
		static IntPtr n_Validate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			// Uses DoNotTransfer because both incoming references belong to the JNI call frame and
			// Java releases them. The ! asserts that a managed peer exists for the calling object.
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandDeviceConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandDeviceConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext? context = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext> (native_context, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual Validate, so a C# override runs. Its result is turned into a new
			// local reference that Java receives as the return value of validate.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Validate (context));
		}

		/// <summary>
		/// The three strings are the Java method name, its JNI signature (it takes and returns a
		/// ScanCommandContext) and the connector method that supplies the callback. Renaming either
		/// C# method without updating these strings breaks the link from Java calls to C# code.
		/// </summary>
		[global::Android.Runtime.Register ("validate", "(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandContext;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandContext;", "GetValidate_Lcom_rendatix_sdk_common_socket_scan_scancommand_ScanCommandContext_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext? Validate (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext? context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as IntPtr.Zero, so Java receives null rather than this
				// method throwing.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Looks up validate by name and signature in _members and dispatches it through
				// Java, so the Java implementation, or a Java subclass override, produces the
				// result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("validate.(Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandContext;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandContext;", this, __args);
				// The local reference returned by the call is taken over by the new wrapper, so no
				// DeleteLocalRef follows.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper alive until Java has returned, because only its raw
				// handle was passed in __args.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Created once when the class is first used and shared by every property, constructor and
		/// method above. The string names the Java class that all of their field and method lookups
		/// resolve against.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandDeviceConfiguration", typeof (ScanCommandDeviceConfiguration));
	}
}
