/*
 * Binds a Java enum of three color-matching options, ContentOriginal, CopyQuality and
 * SlowDryPrint, as a sealed C# wrapper with no public constructor. Each option is fetched from a
 * static field of the Java class whenever its property is read, and the constants can also be
 * looked up by name through ValueOf or listed through Values. Every JNI access goes through the
 * single static _members table, which ties this type to its Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Printer
{
	/// <summary>
	/// Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching
	/// </summary>
	/// <remarks>
	///   <para>Color matching options while printing</para>
	/// </remarks>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintColorMatching']"
	[Register ("com/rendatix/sdk/common/device/printer/PrintColorMatching", DoNotGenerateAcw=true)]
	public sealed class PrintColorMatching : global::Java.Lang.Enum {
		/// <summary>
		/// Peer-member table for the Java enum; all static field reads and both static method calls
		/// are resolved through it, so the class string must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrintColorMatching", typeof (PrintColorMatching));


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintColorMatching']/field[@name='ContentOriginal']"
		[Register ("ContentOriginal")]
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching ContentOriginal {
			get {
				// Reads the static ContentOriginal field on each access and wraps the returned
				// local reference, which GetObject takes over through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching> (_members.StaticFields.GetObjectValue ("ContentOriginal.Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintColorMatching']/field[@name='CopyQuality']"
		[Register ("CopyQuality")]
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching CopyQuality {
			get {
				// The key pairs the field name CopyQuality with the enum's own type descriptor; a
				// mismatch in either part makes the lookup fail.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching> (_members.StaticFields.GetObjectValue ("CopyQuality.Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintColorMatching']/field[@name='SlowDryPrint']"
		[Register ("SlowDryPrint")]
		public static global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching SlowDryPrint {
			get {
				// Same read path for SlowDryPrint; here the Java field names match the C# property
				// names letter for letter.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching> (_members.StaticFields.GetObjectValue ("SlowDryPrint.Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// Handle of the Java enum class itself, not of any constant.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class the shared table so its member lookups use this enum's JNI
			// names.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the bound Java class to the base class alongside ThresholdType.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered in _members, PrintColorMatching.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only the binding runtime wraps existing Java constants; C# callers use the
		/// static properties, ValueOf or Values.
		/// </summary>
		internal PrintColorMatching (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintColorMatching']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching ValueOf (string name)
		{
			// Converts the name to a Java string local reference for the call.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The string reference fills the one argument slot that the valueOf signature
				// declares.
				__args [0] = new JniArgumentValue (native_name);
				// Java's valueOf matches the exact constant name: "SlowDryPrint" yields the same
				// constant as the SlowDryPrint property, while "slowdryprint" or an unknown name
				// throws, which surfaces in C# as an exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;", __args);
				// The result's local reference is transferred to GetObject, so this method does
				// not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freed in finally, so the Java string is released whether valueOf returns or
				// throws.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrintColorMatching']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching[] Values ()
		{
			// Calls the static values() with no arguments; the Java array comes back in
			// declaration order and GetArray converts it to a PrintColorMatching[] while taking
			// ownership of the array reference.
			return (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/device/printer/PrintColorMatching;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.Printer.PrintColorMatching));
		}

	}
}
