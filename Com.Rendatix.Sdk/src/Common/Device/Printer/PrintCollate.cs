/*
 * Binds a Java enum of two collate settings, On and Off, as a sealed wrapper that C# code cannot
 * construct. The constants are read from the Java class's static fields on every access, ValueOf
 * maps a constant name to its constant through Java's valueOf, and Values fetches all constants
 * through Java's values; all of these go through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
	/// <summary>
	/// Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate
	/// </summary>
	/// <remarks>
	///   <para>Collate settings while printing multiple copies of a multipage document.</para>
	/// </remarks>
	[Register("com/rendatix/sdk/common/device/printer/PrintCollate", DoNotGenerateAcw = true)]
	public sealed class PrintCollate : global::Java.Lang.Enum {
		/// <summary>
		/// Shared JNI member table for the Java enum class; the static field and method keys below
		/// are resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrintCollate", typeof (PrintCollate));

		[Register("OFF")]
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate Off {
			get {
				// Each get reads the static OFF field afresh, and GetObject takes over the
				// returned local reference because of TransferLocalRef.
				return global::Java.Lang.Object.GetObject<PrintCollate> (_members.StaticFields.GetObjectValue ("OFF.Lcom/rendatix/sdk/common/device/printer/PrintCollate;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register("ON")]
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate On {
			get {
				// Same path as Off for the ON field; the Java constant names are upper case
				// although the C# names are not, so ValueOf needs "ON", not "On".
				return global::Java.Lang.Object.GetObject<PrintCollate> (_members.StaticFields.GetObjectValue ("ON.Lcom/rendatix/sdk/common/device/printer/PrintCollate;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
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
		/// Internal, so only the binding runtime wraps Java constants; C# callers obtain instances
		/// from On, Off, ValueOf or Values.
		/// </summary>
		internal PrintCollate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCollate']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintCollate;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate ValueOf (string name)
		{
			// Turns the name into a Java string local reference so it can be passed as the single
			// argument.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// A one-slot argument array on the stack, matching the one parameter in the
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's valueOf matches the name exactly, so "ON" yields the same constant as On,
				// while "on" or an unknown name makes it throw, which reaches C# as an exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintCollate;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freeing the Java string in finally keeps a throwing valueOf from leaking it.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintCollate']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintCollate;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate[] Values ()
		{
			// values() returns a new Java array of the constants in their declaration order;
			// GetArray converts it to a PrintCollate[] and, with TransferLocalRef, takes ownership
			// of the array reference.
			return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/device/printer/PrintCollate;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintCollate));
		}

	}
}
