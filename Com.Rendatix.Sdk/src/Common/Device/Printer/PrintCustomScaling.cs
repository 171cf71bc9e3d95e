/*
 * Wraps a Java object that holds two double fields, scaleX and scaleY, and two alignment fields,
 * each read and written straight on the Java object through JNI with nothing cached in C#. Three
 * public constructors create the Java object with no arguments, with two doubles, or with two
 * doubles plus both alignments; each follows the same sequence of skipping if already bound,
 * starting creation, binding the handle and finishing creation. The protected constructor instead
 * wraps a Java object that already exists. Alignments cross JNI as object references, the doubles
 * as primitives.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Rendatix.Sdk.Common.Device;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
	/// <summary>
	/// Com.Rendatix.Sdk.Common.Device.Printer.PrintCustomScaling
	/// </summary>
	/// <remarks>
	///   <para>Provides the settings required for Custom scaling while printing</para>
	/// </remarks>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']"
	[Register ("com/rendatix/sdk/common/device/printer/PrintCustomScaling", DoNotGenerateAcw = true)]
	public class PrintCustomScaling : global::Java.Lang.Object {
		/// <summary>
		/// Shared JNI member table for the Java class; every field key and constructor signature
		/// below is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrintCustomScaling", typeof (PrintCustomScaling));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/field[@name='hAlignment']"
		[Register ("hAlignment")]
		public global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment HAlignment {
			get {
				// hAlignment is an object field, so the read returns a local reference that
				// GetObject wraps as a HorizontalAlignment and takes over through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (_members.InstanceFields.GetObjectValue ("hAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle produces a local reference for the alignment so it can be
				// stored in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("hAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this, new JniObjectReference (native_value));
				} finally {
					// Released in finally, so the reference is freed even if SetValue throws; the
					// field keeps its own reference to the stored object.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/field[@name='scaleX']"
		[Register ("scaleX")]
		public double ScaleX {
			get {
				// "D" is the JNI descriptor for double, so the value passes as a 64-bit
				// floating-point number on both sides without conversion.
				return _members.InstanceFields.GetDoubleValue ("scaleX.D", this);
			}
			set {
				// No range check is made here; zero, negative, NaN or infinite values are written
				// as given.
				_members.InstanceFields.SetValue ("scaleX.D", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/field[@name='scaleY']"
		[Register ("scaleY")]
		public double ScaleY {
			get {
				// Reads scaleY the same way as ScaleX, as a primitive with no reference to
				// release.
				return _members.InstanceFields.GetDoubleValue ("scaleY.D", this);
			}
			set {
				_members.InstanceFields.SetValue ("scaleY.D", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/field[@name='vAlignment']"
		[Register ("vAlignment")]
		public global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment VAlignment {
			get {
				// Same object-field read as HAlignment, against the vAlignment field and its
				// VerticalAlignment descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.InstanceFields.GetObjectValue ("vAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("vAlignment.Lcom/rendatix/sdk/common/device/VerticalAlignment;", this, new JniObjectReference (native_value));
				} finally {
					// Freed in finally for the same reason as in the HAlignment setter.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				// Handle of the Java class, taken from the shared table.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class whether and how it takes
		/// ownership of the given reference.
		/// </summary>
		protected PrintCustomScaling (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/constructor[@name='PrintCustomScaling' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrintCustomScaling () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the runtime has already bound this wrapper to a Java object,
			// so no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing the runtime type rather than typeof(PrintCustomScaling) lets a managed
			// subclass be taken into account during creation.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/constructor[@name='PrintCustomScaling' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[Register (".ctor", "(DD)V", "")]
		public unsafe PrintCustomScaling (double x, double y) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same already-bound check as the parameterless constructor, done before any arguments
			// are built.
			if (Handle != IntPtr.Zero)
				return;

			  // Two stack slots, filled in the order of the "(DD)V" signature: x first, y second.
			  JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (x);
			__args [1] = new JniArgumentValue (y);
			const string __id = "(DD)V";
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// The same argument array goes to both steps, so they see identical values; new
			// PrintCustomScaling(1.5, 2.0) sends 1.5 then 2.0 in each.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCustomScaling']/constructor[@name='PrintCustomScaling' and count(parameter)=4 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='com.rendatix.sdk.common.device.HorizontalAlignment'] and parameter[4][@type='com.rendatix.sdk.common.device.VerticalAlignment']]"
		[Register (".ctor", "(DDLcom/rendatix/sdk/common/device/HorizontalAlignment;Lcom/rendatix/sdk/common/device/VerticalAlignment;)V", "")]
		public unsafe PrintCustomScaling (double x, double y, global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment ha, global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment va) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The try block ensures that the finally below keeps ha and va alive through every JNI
			// call, even if one of them throws.
			try {
				  JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				// A null ha is sent as a zero handle, which JNI reads as a Java null; otherwise
				// the wrapper's existing handle is passed without creating a new reference.
				__args [2] = new JniArgumentValue (ha == null ? IntPtr.Zero : ((global::Java.Lang.Object) ha).Handle);
				__args [3] = new JniArgumentValue (va == null ? IntPtr.Zero : ((global::Java.Lang.Object) va).Handle);
				// The signature lists two doubles followed by the two alignment types, the same
				// order in which the four slots are filled.
				const string __id = "(DDLcom/rendatix/sdk/common/device/HorizontalAlignment;Lcom/rendatix/sdk/common/device/VerticalAlignment;)V";
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance receives the same four arguments, after SetHandle has bound
				// this wrapper to the new Java object.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// KeepAlive keeps the GC from collecting ha, and va on the next line, while their
				// raw handles sit in the argument array, because nothing else in this method
				// refers to them once the handles are read.
				global::System.GC.KeepAlive (ha);
				global::System.GC.KeepAlive (va);
			}
		}

	}
}
