/*
 * Exposes a Java printer-capabilities object to C# as a wrapper whose properties read and write
 * the Java object's public fields directly through JNI, with nothing cached on the managed side.
 * Each property finds its field by a "name.descriptor" key resolved through the single shared
 * _members table, so every get and set is a fresh JNI call and reflects what the Java object holds
 * at that moment. List-valued fields cross the boundary as untyped IList wrappers, while the flag
 * and the copy count travel as JNI primitives. The public constructor creates a new Java object,
 * and the protected one wraps a Java object that already exists.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Rendatix.Sdk.Common.Device;
using Java.IO;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{

	/// <summary>
	/// Com.Rendatix.Sdk.Common.Device.Printer.PrintCapabilities
	/// </summary>
	/// <remarks>
	///   <para>Class for viewing printing capabilities</para>
	/// </remarks>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']"
	[Register ("com/rendatix/sdk/common/device/printer/PrintCapabilities", DoNotGenerateAcw = true)]
	public class PrintCapabilities : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// One peer-member table for the whole class, keyed by the JNI class name; every field
		/// access, the constructor call and class_ref go through it, so the name must match the
		/// Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrintCapabilities", typeof (PrintCapabilities));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='colorMatchings']"
		[Register ("colorMatchings")]
		public global::System.Collections.IList ColorMatchings {
			get {
				// The key is the field name plus its JNI descriptor, here java.util.List.
				// TransferLocalRef hands the local reference from GetObjectValue to the returned
				// JavaList, so the wrapper and not this getter owns it. A list read before a later
				// set still points at the list object the field held when it was read.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("colorMatchings.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed list becomes a JNI local reference so it can be stored in an object
				// field.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					// Once stored, the Java field holds its own reference to the list, which is
					// why the local reference can be dropped right after.
					_members.InstanceFields.SetValue ("colorMatchings.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					// Deleting in finally frees the local reference even if SetValue throws;
					// without it, repeated sets would pile up local references in the current JNI
					// frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='colorTypes']"
		[Register ("colorTypes")]
		public global::System.Collections.IList ColorTypes {
			get {
				// Same read path as ColorMatchings, aimed at the colorTypes field; only the key
				// string differs, so a wrong spelling breaks just this property.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("colorTypes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("colorTypes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					// Released in finally for the same reason as in the ColorMatchings setter.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='directPrintSupport']"
		[Register ("directPrintSupport")]
		public bool DirectPrintSupport {
			get {
				// "Z" is the JNI descriptor for boolean, so the value comes back as a primitive
				// and leaves no reference to release.
				return _members.InstanceFields.GetBooleanValue ("directPrintSupport.Z", this);
			}
			set {
				// Primitive writes need no local-reference cleanup, unlike the list setters.
				_members.InstanceFields.SetValue ("directPrintSupport.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='duplices']"
		[Register ("duplices")]
		public global::System.Collections.IList Duplices {
			get {
				// The key uses the Java field name duplices exactly as it stands; the C# name only
				// has to match it in spirit, the string has to match it exactly.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("duplices.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("duplices.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='margins']"
		[Register ("margins")]
		public global::System.Collections.IList Margins {
			get {
				// Reads the margins field the same way, wrapping whatever list object it holds at
				// call time.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("margins.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("margins.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='maxCopyCount']"
		[Register ("maxCopyCount")]
		public int MaxCopyCount {
			get {
				// "I" is JNI's 32-bit int, the same range as a C# int, so nothing is narrowed or
				// widened in either direction.
				return _members.InstanceFields.GetInt32Value ("maxCopyCount.I", this);
			}
			set {
				// No range check happens here; any int, zero or negative included, is written to
				// the Java field as given.
				_members.InstanceFields.SetValue ("maxCopyCount.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='mediaTypes']"
		[Register ("mediaTypes")]
		public global::System.Collections.IList MediaTypes {
			get {
				// Like the other list getters, this makes a new JNI read on each access rather
				// than reusing an earlier wrapper.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("mediaTypes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mediaTypes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='orientations']"
		[Register ("orientations")]
		public global::System.Collections.IList Orientations {
			get {
				// Reads the orientations field; the elements come back as Java objects and the
				// caller must cast them.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("orientations.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("orientations.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='paperSizes']"
		[Register ("paperSizes")]
		public global::System.Collections.IList PaperSizes {
			get {
				// Reads the paperSizes field through the same ownership-transferring path.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("paperSizes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("paperSizes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='printableContents']"
		[Register ("printableContents")]
		public global::System.Collections.IList PrintableContents {
			get {
				// Reads the printableContents field; the returned IList is untyped, so element
				// types are not checked here.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("printableContents.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("printableContents.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='qualities']"
		[Register ("qualities")]
		public global::System.Collections.IList Qualities {
			get {
				// Reads the qualities field in the same way as the other list properties.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("qualities.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("qualities.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='resolutions']"
		[Register ("resolutions")]
		public global::System.Collections.IList Resolutions {
			get {
				// Reads the resolutions field in the same way as the other list properties.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("resolutions.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("resolutions.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/field[@name='scales']"
		[Register ("scales")]
		public global::System.Collections.IList Scales {
			get {
				// Reads the scales field, the last of the list-valued fields on this class.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("scales.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("scales.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class itself, taken from the shared table; it refers to the
		/// class, not to any instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the static table so the base class resolves members with this class's JNI
			// names.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the base class this binding's Java class; together with ThresholdType it marks
			// where the bound Java type sits.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered in _members, which stays PrintCapabilities even when the
			// instance is of a managed subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class whether and how it takes
		/// ownership of the given reference.
		/// </summary>
		protected PrintCapabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCapabilities']/constructor[@name='PrintCapabilities' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrintCapabilities () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given a zero handle, so a non-zero Handle here means this
			// wrapper is already bound to a Java object and no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI signature of the Java constructor that takes no arguments.
			const string __id = "()V";
			// The runtime type is passed instead of typeof(PrintCapabilities) so that a managed
			// subclass is taken into account when the Java object is made.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// SetHandle binds this wrapper to the new Java object and takes over its local
			// reference before the final step runs.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and no arguments; it is passed this,
			// which by now carries the new handle.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

	}
}
