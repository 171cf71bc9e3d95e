/*
 * Exposes static helpers of a Java USB debug logging class: log a text message, log bytes as hex,
 * set an output folder, register the log file as media content, and terminate. Each method
 * converts its arguments to JNI values and calls the static Java method through _members. Any
 * temporary Java object it created is released in a finally block, so the release also happens
 * when the call throws.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Usb {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbDebug']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/usb/UsbDebug", DoNotGenerateAcw=true)]
	public class UsbDebug : global::Java.Lang.Object {
		/// <summary>
		/// Binds this type to its Java class by JNI name; all the static calls below look up their
		/// methods through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/UsbDebug", typeof (UsbDebug));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Wraps an existing Java object. All other members are static, so managed code has no need
		/// to construct an instance.
		/// </summary>
		protected UsbDebug (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbDebug']/method[@name='debug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("debug", "(Ljava/lang/String;)V", "")]
		public static unsafe void Debug (string? str)
		{
			const string __id = "debug.(Ljava/lang/String;)V";
			
			// NewString makes a Java copy of str as a local reference, which the finally block
			// deletes whether or not the call throws.
			var native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [1];
				__jniArgv [0] = new JniArgumentValue (native_str);
				_members.StaticMethods.InvokeVoidMethod (__id, __jniArgv);
			} finally {
				JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbDebug']/method[@name='debugHex' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("debugHex", "([BI)V", "")]
		public static unsafe void DebugHex (byte[]? d, int length)
		{
			const string __id = "debugHex.([BI)V";
			
			// NewArray copies d into a new Java byte array. length is passed as given, without
			// being compared to d.Length here.
			var native_d = JNIEnv.NewArray (d);
			try {
				JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [2];
				__jniArgv [0] = new JniArgumentValue (native_d);
				__jniArgv [1] = new JniArgumentValue (length);
				_members.StaticMethods.InvokeVoidMethod (__id, __jniArgv);
			} finally {
				if (d != null) {
					// Copies the Java array back into d, so any change the Java side made to the
					// bytes reaches the caller, and then frees the local reference. When d is
					// null, nothing is copied or freed.
					JNIEnv.CopyArray (native_d, d);
					JNIEnv.DeleteLocalRef (native_d);
				}
				// Keeps d alive until the copy-back has finished.
				global::System.GC.KeepAlive (d);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbDebug']/method[@name='initialize' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("initialize", "(Ljava/io/File;)V", "")]
		public static unsafe void Initialize (global::Java.IO.File? outputFolder)
		{
			const string __id = "initialize.(Ljava/io/File;)V";
			try {
				JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [1];
				// A null outputFolder is passed to Java as a null reference.
				__jniArgv [0] = new JniArgumentValue (outputFolder == null ? IntPtr.Zero : ((global::Java.Lang.Object) outputFolder).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __jniArgv);
			} finally {
				// Keeps the folder wrapper and its Java reference alive until the Java call has
				// returned.
				global::System.GC.KeepAlive (outputFolder);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbDebug']/method[@name='registerLogFileToDeviceAsMediaContent' and count(parameter)=0]"
		[Register ("registerLogFileToDeviceAsMediaContent", "()V", "")]
		public static unsafe void RegisterLogFileToDeviceAsMediaContent ()
		{
			const string __id = "registerLogFileToDeviceAsMediaContent.()V";
			
			// There are no arguments, so null is passed for the argument array.
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbDebug']/method[@name='terminate' and count(parameter)=0]"
		[Register ("terminate", "()V", "")]
		public static unsafe void Terminate ()
		{
			const string __id = "terminate.()V";
			
			// A no-argument static void call, made the same way as
			// RegisterLogFileToDeviceAsMediaContent.
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

	}
}
