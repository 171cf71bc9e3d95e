/*
 * Wraps a serializable Java object that describes what a scanner supports, made of five Java List
 * fields and one HashMap field. Each field is exposed as a non-generic .NET collection: the getter
 * wraps the Java collection, and the setter converts a .NET collection to a Java one and stores
 * it. No element types are fixed here, so items come back as Java-bound objects that callers must
 * check before casting. The no-argument constructor creates the Java object, and its field
 * contents depend on the Java constructor and on later writes through these setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Scanner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/scanner/ScanCapabilities", DoNotGenerateAcw=true)]
	public partial class ScanCapabilities : global::Java.Lang.Object, global::Java.IO.ISerializable {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/field[@name='colorTypes']"
		[Register ("colorTypes")]
		public global::System.Collections.IList ColorTypes {
			get {
				// JavaList.FromJniHandle wraps the Java list as an IList and takes over the local
				// reference. The returned IList is backed by the Java list object rather than
				// being a copy of it.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("colorTypes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle yields a local reference to a Java list for the value. It is
				// stored in the field and then freed in finally, which drops only this local
				// reference and leaves the stored list alive.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("colorTypes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/field[@name='documentSizes']"
		[Register ("documentSizes")]
		public global::System.Collections.IDictionary DocumentSizes {
			get {
				// The descriptor names java.util.HashMap rather than Map, so it matches the Java
				// field's declared type exactly. JavaDictionary.FromJniHandle wraps the map as a
				// non-generic IDictionary.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (_members.InstanceFields.GetObjectValue ("documentSizes.Ljava/util/HashMap;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converting a .NET dictionary gives a Java map local reference. As with the list
				// setters, only that local reference is freed afterwards.
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("documentSizes.Ljava/util/HashMap;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/field[@name='duplices']"
		[Register ("duplices")]
		public global::System.Collections.IList Duplices {
			get {
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("duplices.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("duplices.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/field[@name='paperSources']"
		[Register ("paperSources")]
		public global::System.Collections.IList PaperSources {
			get {
				// Returns whatever list the field holds at the time of the call. If PaperSources
				// has been assigned since, an earlier wrapper still refers to the old list.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("paperSources.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("paperSources.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/field[@name='resolutions']"
		[Register ("resolutions")]
		public global::System.Collections.IList Resolutions {
			get {
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("resolutions.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("resolutions.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/field[@name='specialScanModes']"
		[Register ("specialScanModes")]
		public global::System.Collections.IList SpecialScanModes {
			get {
				return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("specialScanModes.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("specialScanModes.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Class handle of the bound Java class, for code that needs the raw JNI class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// All six field keys above resolve against this class. A renamed or retyped Java field
		/// breaks only the matching property, and only when that property is accessed.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/scanner/ScanCapabilities", typeof (ScanCapabilities));

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2096:Call to 'System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(RuntimeTypeHandle)' can break functionality when trimming application code. The native platform classes referenced may be trimmed from the application", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2096:Call to 'System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(RuntimeTypeHandle)' can break functionality when trimming application code. The native platform classes referenced may be trimmed from the application", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2055:Either the type on which the MakeGenericType is called can't be statically determined, or the type parameters to be used for generic arguments can't be statically determined.", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2096:Call to 'System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(RuntimeTypeHandle)' can break functionality when trimming application code. The native platform classes referenced may be trimmed from the application", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2055:Either the type on which the MakeGenericType is called can't be statically determined, or the type parameters to be used for generic arguments can't be statically determined.", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java ScanCapabilities object handed back from Java.
		/// </summary>
		protected ScanCapabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.scanner']/class[@name='ScanCapabilities']/constructor[@name='ScanCapabilities' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanCapabilities () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a second Java object when the Java side has already supplied the
			// handle for this managed peer.
			if (Handle != IntPtr.Zero)
				return;

			// The ()V constructor takes no arguments, so null is passed instead of an argument
			// array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// Attached before FinishCreateInstance so that callbacks from the Java constructor
			// reach this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
