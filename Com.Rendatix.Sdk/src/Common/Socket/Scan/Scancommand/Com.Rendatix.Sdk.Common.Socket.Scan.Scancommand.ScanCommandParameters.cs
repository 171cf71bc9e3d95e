/*
 * Exposes a Java class of scan-command parameters, and the enums and small value holders nested in
 * it, to .NET code by forwarding every member access across JNI. Each type keeps one static
 * JniPeerMembers object that names its Java class. Getters and setters read or write the Java
 * fields through that object. Methods look up Java methods by a name-and-signature key, pass
 * arguments in stack-allocated buffers, and wrap each returned reference as a managed peer that
 * takes over the local reference. The managed objects keep no copies of values, so every read sees
 * the current Java state and every write lands in the Java object at once. The two abstract enums
 * are paired with internal invoker classes that the runtime uses to wrap their Java constants, and
 * they carry static callbacks through which Java can reach managed overrides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand
{
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters", DoNotGenerateAcw=true)]
	public partial class ScanCommandParameters : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, taken from this type's JniPeerMembers. The reference
		/// is held by _members, so callers must not delete it.
		/// </summary>
		internal  static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this type's member table, so field and method
		/// lookups made on its behalf resolve against the Java ScanCommandParameters class rather
		/// than java.lang.Object. The two attributes hide the property from debugger views and
		/// editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Java class handle that the base class compares against when it chooses between virtual
		/// and non-virtual JNI dispatch for calls on this object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass. If an instance's runtime type is exactly this
		/// type, calls take normal virtual dispatch in Java. For a managed subclass, the base class
		/// can call the Java implementation directly, so an override that calls base does not loop
		/// back into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer tells the base class whether to take
		/// over javaReference and release it later, or to leave it with its current owner. The
		/// runtime uses this constructor when it surfaces such an object as a
		/// ScanCommandParameters.
		/// </summary>
		protected ScanCommandParameters (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java ScanCommandParameters through its no-argument constructor.
		/// base(IntPtr.Zero, DoNotTransfer) starts the wrapper with no handle, so the body can
		/// decide whether a Java object still has to be made.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ScanCommandParameters () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java object already exists, as when Java itself
			// constructed an instance of a managed subclass and the runtime is running this
			// constructor for it. Making a second Java object would leave the first one unbound.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java constructor: no parameters, void return. It must match the
			// Java declaration or the lookup fails at run time.
			const string __id = "()V";

			// Starts creating the Java object for this object's runtime type. A managed subclass
			// is therefore matched with its own Java counterpart rather than a plain
			// ScanCommandParameters.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Binds the new Java object to this wrapper. TransferLocalRef lets the wrapper turn
			// the local reference into its own long-lived one and free the local slot.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the two-step creation begun by StartCreateInstance, with the same
			// signature and argument buffer. It follows SetHandle, so the wrapper is already bound
			// to its Java object when creation finishes.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Member table for the Java ScanCommandParameters class, built once when the type
		/// initializes. Every lookup above goes through it, and the first argument must be the JNI
		/// class name written with slashes instead of dots.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters", typeof (ScanCommandParameters));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.CarrierSheet']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet", DoNotGenerateAcw=true)]
		public sealed partial class CarrierSheet : global::Java.Lang.Enum {
			/// <summary>
			///  Carrier sheet is ADS.
			/// </summary>
			[global::Android.Runtime.Register ("ADS")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet Ads {
				// Reads the static Java field ADS on each access and wraps it, with
				// TransferLocalRef handing the field's local reference to the wrapper. Nothing is
				// cached, so a tight loop pays one JNI field read per access.
				get {
					// The lookup key is the Java field name, a dot, and the field's JNI type
					// signature. If the Java field's declared type differs from the nested enum
					// class named after the dot, the lookup fails at run time.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet> (_members.StaticFields.GetObjectValue ("ADS.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			///  Carrier sheet is not supported.
			/// </summary>
			[global::Android.Runtime.Register ("NoSupport")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet NoSupport {
				// Same pattern as Ads, for the NoSupport field. Here the managed name equals the
				// Java name, so ValueOf("NoSupport") resolves to the constant this returns.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet> (_members.StaticFields.GetObjectValue ("NoSupport.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Each nested type has its own class_ref and _members. They name the nested Java class
			/// (outer name, $, inner name), not the outer ScanCommandParameters.
			/// </summary>
			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal, so code outside this assembly cannot build a CarrierSheet. Constants are
			/// obtained through the static properties, FromValue, ValueOf or Values. The nint
			/// parameter is the same native-sized integer as IntPtr.
			/// </summary>
			internal CarrierSheet (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The $ in the class name is how JNI spells a nested class. Writing a dot or slash
			/// there would fail to find the Java class when the type initializes.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet", typeof (CarrierSheet));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.CarrierSheet']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet FromValue (int v)
			{
				// Key for the static Java fromValue method, which takes an int (I) and returns a
				// CarrierSheet. The mapping from int to constant lives in Java.
				const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;";
				// One argument slot on the stack. The pointer is valid only while this method
				// runs, which is enough because the call below completes before the method
				// returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (v);
				// Calls Java CarrierSheet.fromValue(v) and gets back a local reference, or a null
				// reference if Java returns null. A Java exception thrown by fromValue surfaces
				// here as a managed exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject turns the reference into the managed constant and takes over the local
				// reference. A null handle yields null, so callers should check the result when v
				// may be a code the Java side does not map.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.CarrierSheet']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "")]
			public unsafe int ToValue ()
			{
				// toValue takes no arguments and returns an int. FromValue goes the other way,
				// from such an int back to a constant.
				const string __id = "toValue.()I";

				// Makes a virtual JNI call on this constant's Java object, so the Java toValue for
				// that constant answers. CarrierSheet is sealed, so no managed override can stand
				// in between.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.CarrierSheet']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet ValueOf (string name)
			{
				// Copies name into a new Java string and returns a local reference to it. A null
				// name gives a null reference, which Java's enum valueOf rejects with a
				// NullPointerException.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls Java's built-in enum valueOf, which matches the exact, case-sensitive
					// Java constant name. Any other string makes it throw
					// IllegalArgumentException, which reaches the caller as a managed exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the temporary string reference whether or not valueOf threw. Local
					// references are a limited per-thread resource, and leaking one per call could
					// exhaust the table on a long-running thread.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.CarrierSheet']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet[] Values ()
			{
				// values() takes nothing and returns a Java array of CarrierSheet.
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$CarrierSheet;";

				// Java's enum values() builds a fresh array on each call, in the order the
				// constants are declared in Java. That order need not match the order of the
				// properties above.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a new managed array of wrappers and takes
				// over the array's local reference. Changing the returned array affects neither
				// Java nor later results.
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.CarrierSheet));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression", DoNotGenerateAcw=true)]
		public sealed partial class DataCompression : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/field[@name='JPEG']"
			[global::Android.Runtime.Register ("JPEG")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression Jpeg {
				// Reads DataCompression's JPEG field. The Java name is upper-case, unlike the Jpeg
				// constant of ScanImageDataFormat, and the two belong to separate Java types.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (_members.StaticFields.GetObjectValue ("JPEG.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/field[@name='MH']"
			[global::Android.Runtime.Register ("MH")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression Mh {
				// Reads the Java static field MH. The managed property changes only its casing to
				// Mh, so ValueOf needs "MH".
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (_members.StaticFields.GetObjectValue ("MH.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/field[@name='NONE']"
			[global::Android.Runtime.Register ("NONE")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression None {
				// Reads the NONE field. This is a Java constant, not a managed null, so a test for
				// that setting must compare against it rather than against null.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (_members.StaticFields.GetObjectValue ("NONE.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/field[@name='RLENGTH']"
			[global::Android.Runtime.Register ("RLENGTH")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression Rlength {
				// Reads RLENGTH the same way. Like the others, it crosses JNI on every access.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (_members.StaticFields.GetObjectValue ("RLENGTH.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal wrapping constructor, as in CarrierSheet. GetObject reaches it when it
			/// meets a Java DataCompression that has no managed wrapper yet.
			/// </summary>
			internal DataCompression (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression", typeof (DataCompression));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression FromValue (int v)
			{
				// Same fromValue lookup as CarrierSheet, but against DataCompression's Java class.
				// Each enum has its own fromValue, so an int code only has meaning for the enum it
				// is passed to.
				const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (v);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// A null reference comes back as null. Any other reference becomes the
				// DataCompression wrapper for that constant.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "")]
			public unsafe int ToValue ()
			{
				const string __id = "toValue.()I";

				// Asks the Java constant for its int code through a virtual JNI call.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression ValueOf (string name)
			{
				// The string reference made here is released in the finally block below, even when
				// valueOf throws for an unknown name.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.DataCompression']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$DataCompression;";

				// Returns a new array on every call. Callers that need the list repeatedly can
				// keep the result instead of crossing JNI again.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.DataCompression));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate", DoNotGenerateAcw=true)]
		public abstract partial class EdgeCoordinate : global::Java.Lang.Enum {
			/// <summary>
			/// EdgeValue is abstract, so every concrete type must supply it; EdgeCoordinateInvoker
			/// does so by reading it from Java. The Register attribute names GetGetEdgeValueHandler
			/// as the connector that supplies the native callback for getEdgeValue.
			/// </summary>
			public abstract float EdgeValue {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/method[@name='getEdgeValue' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getEdgeValue", "()F", "GetGetEdgeValueHandler")] get;
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/field[@name='ADSEdge']"
			[global::Android.Runtime.Register ("ADSEdge")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate ADSEdge {
				// Reads the ADSEdge constant. EdgeCoordinate is abstract, so GetObject cannot
				// create it directly; the constant is wrapped as an EdgeCoordinateInvoker and
				// typed here as EdgeCoordinate.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (_members.StaticFields.GetObjectValue ("ADSEdge.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/field[@name='NormalEdge']"
			[global::Android.Runtime.Register ("NormalEdge")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate NormalEdge {
				// Same for NormalEdge. Its EdgeValue comes from the Java constant's own
				// getEdgeValue.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (_members.StaticFields.GetObjectValue ("NormalEdge.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Protected rather than internal because the class is abstract. EdgeCoordinateInvoker
			/// chains to it when it wraps a Java constant.
			/// </summary>
			protected EdgeCoordinate (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached callback delegate for getEdgeValue. It stays null until
			/// GetGetEdgeValueHandler first runs.
			/// </summary>
			static Delegate cb_getEdgeValue;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute on EdgeValue. The runtime finds it by that
			/// name when it registers native methods, so renaming it breaks that registration even
			/// though nothing here calls it directly.
			/// </summary>
			static Delegate GetGetEdgeValueHandler ()
			{
				// The delegate is built on first request and reused afterwards.
				// JNINativeWrapper.CreateDelegate wraps n_GetEdgeValue with the exception handling
				// needed at the JNI boundary.
				if (cb_getEdgeValue == null)
					cb_getEdgeValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetEdgeValue);
				return cb_getEdgeValue;
			}

			/// <summary>
			/// Entry point that Java reaches through the registered native method. jnienv is the
			/// calling thread's JNI environment, and native__this is the Java object whose
			/// getEdgeValue was called.
			/// </summary>
			static float n_GetEdgeValue (IntPtr jnienv, IntPtr native__this)
			{
				// Finds or creates the managed wrapper for native__this. DoNotTransfer is used
				// because the reference belongs to the JNI call frame and is freed when the native
				// method returns.
				global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Dispatches to the managed EdgeValue, whose float goes back to Java as the method
				// result.
				return __this.EdgeValue;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate FromValue (int v)
			{
				// Java EdgeCoordinate.fromValue(int). Any constant it returns is wrapped as an
				// invoker because the declared type is abstract, and a null result comes back as
				// null.
				const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (v);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached callback delegate for toValue, paired with GetToValueHandler below.
			/// </summary>
			static Delegate cb_toValue;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in ToValue's Register attribute. Unlike the sealed enums,
			/// EdgeCoordinate registers toValue with a connector, so a managed override is
			/// reachable from Java.
			/// </summary>
			static Delegate GetToValueHandler ()
			{
				if (cb_toValue == null)
					cb_toValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_ToValue);
				return cb_toValue;
			}

			/// <summary>
			/// Native entry for Java calls to toValue. It wraps native__this without taking
			/// ownership and returns the managed ToValue result.
			/// </summary>
			static int n_ToValue (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ToValue ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "GetToValueHandler")]
			public virtual unsafe int ToValue ()
			{
				const string __id = "toValue.()I";

				// InvokeVirtualInt32Method compares this object's runtime type with ThresholdType.
				// A plain wrapper gets a normal virtual JNI call. A managed subclass gets a
				// non-virtual call to Java EdgeCoordinate.toValue, so base.ToValue() inside an
				// override does not loop back through n_ToValue.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate ValueOf (string name)
			{
				// Copies name to a Java string, which is released in the finally block below.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's enum valueOf is exact and case-sensitive. "ADSEdge" and "NormalEdge"
					// name the fields read above, while a different spelling such as "adsedge"
					// matches neither.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate;";

				// Fresh Java array of the EdgeCoordinate constants. Each element is wrapped
				// through the invoker type.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.EdgeCoordinate));
			}
		}

		/// <summary>
		/// Registered under the same Java class name as EdgeCoordinate. This lets the runtime pick
		/// this concrete type whenever a Java EdgeCoordinate must be wrapped and the abstract type
		/// cannot be created.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate", DoNotGenerateAcw=true)]
		internal class EdgeCoordinateInvoker : EdgeCoordinate {

			/// <summary>
			/// Public wrapping constructor that the runtime calls with a Java reference and its
			/// ownership mode. It forwards both to EdgeCoordinate's protected constructor.
			/// </summary>
			public EdgeCoordinateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Returns the invoker's own member table, which names the same Java class as
			/// EdgeCoordinate but records EdgeCoordinateInvoker as the managed type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// ThresholdType is the invoker type, so calls on an invoker count as calls on a plain
			/// wrapper and take the normal virtual JNI path. ThresholdClass is not overridden in
			/// this class; the inherited one already names the same Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Concrete EdgeValue for wrapped Java constants. It reads the float from the
			/// constant's Java getEdgeValue on every access, with no caching.
			/// </summary>
			public override unsafe float EdgeValue {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.EdgeCoordinate']/method[@name='getEdgeValue' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getEdgeValue", "()F", "GetGetEdgeValueHandler")]
				get {
					// getEdgeValue takes nothing and returns a float (F).
					const string __id = "getEdgeValue.()F";

					// An abstract invoke is a virtual JNI call, so each constant's own
					// getEdgeValue body runs. The float is returned as is, with no rounding or
					// range check here.
					var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
					return __rm;
				}
			}

			/// <summary>
			/// Built once for the invoker type; it looks up the same Java class as EdgeCoordinate's
			/// member table.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$EdgeCoordinate", typeof (EdgeCoordinateInvoker));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ErrorDetect']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect", DoNotGenerateAcw=true)]
		public sealed partial class ErrorDetect : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ErrorDetect']/field[@name='LessThanB4InADF']"
			[global::Android.Runtime.Register ("LessThanB4InADF")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect LessThanB4InADF {
				// Reads the LessThanB4InADF constant. The managed name keeps the Java spelling
				// exactly, so ValueOf("LessThanB4InADF") returns the same constant.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect> (_members.StaticFields.GetObjectValue ("LessThanB4InADF.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ErrorDetect']/field[@name='MultiPaperFeedDetect']"
			[global::Android.Runtime.Register ("MultiPaperFeedDetect")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect MultiPaperFeedDetect {
				// Reads MultiPaperFeedDetect in the same way, with one static field read per
				// access.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect> (_members.StaticFields.GetObjectValue ("MultiPaperFeedDetect.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ErrorDetect']/field[@name='NoDetect']"
			[global::Android.Runtime.Register ("NoDetect")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect NoDetect {
				// NoDetect is a Java constant, not null. Compare against it when checking for that
				// setting.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect> (_members.StaticFields.GetObjectValue ("NoDetect.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal wrapping constructor, reached through GetObject when a Java ErrorDetect is
			/// first wrapped.
			/// </summary>
			internal ErrorDetect (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect", typeof (ErrorDetect));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ErrorDetect']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect ValueOf (string name)
			{
				// Looks up an ErrorDetect constant by name. The Java string made here is released
				// in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's valueOf throws for a name that matches no constant and for a null
					// name. The exception reaches the caller after the finally block has run.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ErrorDetect']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ErrorDetect;";

				// Returns the ErrorDetect constants in Java declaration order, as a new array on
				// every call.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ErrorDetect));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression", DoNotGenerateAcw=true)]
		public sealed partial class JpegCompression : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/field[@name='MAX']"
			[global::Android.Runtime.Register ("MAX")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression Max {
				// Reads MAX. The managed properties Max, Mid and Min map to Java MAX, MID and MIN,
				// and those upper-case spellings are what ValueOf expects.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression> (_members.StaticFields.GetObjectValue ("MAX.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/field[@name='MID']"
			[global::Android.Runtime.Register ("MID")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression Mid {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression> (_members.StaticFields.GetObjectValue ("MID.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/field[@name='MIN']"
			[global::Android.Runtime.Register ("MIN")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression Min {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression> (_members.StaticFields.GetObjectValue ("MIN.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal wrapping constructor for JpegCompression constants.
			/// </summary>
			internal JpegCompression (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression", typeof (JpegCompression));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression FromValue (int v)
			{
				// fromValue for JpegCompression. If Java maps some code c to the MID constant,
				// FromValue(c) returns a wrapper for the same Java constant that Mid reads.
				const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (v);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "")]
			public unsafe int ToValue ()
			{
				const string __id = "toValue.()I";

				// Virtual JNI call to the constant's toValue. The class is sealed, so no managed
				// override exists to bypass.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression ValueOf (string name)
			{
				// Temporary Java copy of name, released below whatever valueOf does.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.JpegCompression']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$JpegCompression;";

				// Fresh Java array of the JpegCompression constants, copied into a managed array.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.JpegCompression));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.Point']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$Point", DoNotGenerateAcw=true)]
		public partial class Point : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.Point']/field[@name='x']"
			[global::Android.Runtime.Register ("x")]
			public int X {
				get {
					return _members.InstanceFields.GetInt32Value ("x.I", this);
				}
				// Writes straight into the Java object, so any Java code holding the same Point
				// sees the new x at once. No range check is made.
				set {
					_members.InstanceFields.SetValue ("x.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.Point']/field[@name='y']"
			[global::Android.Runtime.Register ("y")]
			public int Y {
				// Same as X, for the Java field y.
				get {
					return _members.InstanceFields.GetInt32Value ("y.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("y.I", this, value);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Wraps an existing Java Point. transfer decides whether the wrapper takes over
			/// javaReference.
			/// </summary>
			protected Point (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Member table for ScanCommandParameters$Point. X and Y use it for their field
			/// lookups.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$Point", typeof (Point));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration", DoNotGenerateAcw=true)]
		public sealed partial class ProtocolGeneration : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2000']"
			[global::Android.Runtime.Register ("ScanProtocol_2000")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2000 {
				// Reads ScanProtocol_2000. The managed property drops the underscore, but ValueOf
				// and the field key need the Java name, not the property name.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2000.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2001']"
			[global::Android.Runtime.Register ("ScanProtocol_2001")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2001 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2001.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2003']"
			[global::Android.Runtime.Register ("ScanProtocol_2003")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2003 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2003.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2005']"
			[global::Android.Runtime.Register ("ScanProtocol_2005")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2005 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2005.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2008']"
			[global::Android.Runtime.Register ("ScanProtocol_2008")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2008 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2008.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2009']"
			[global::Android.Runtime.Register ("ScanProtocol_2009")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2009 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2009.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2010']"
			[global::Android.Runtime.Register ("ScanProtocol_2010")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2010 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2010.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2011']"
			[global::Android.Runtime.Register ("ScanProtocol_2011")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2011 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2011.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2012']"
			[global::Android.Runtime.Register ("ScanProtocol_2012")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2012 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2012.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2013']"
			[global::Android.Runtime.Register ("ScanProtocol_2013")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2013 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2013.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2014']"
			[global::Android.Runtime.Register ("ScanProtocol_2014")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol2014 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2014.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_2014_2']"
			[global::Android.Runtime.Register ("ScanProtocol_2014_2")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocol20142 {
				// The managed name ScanProtocol20142 comes from the Java field ScanProtocol_2014_2
				// with both underscores removed. Pass "ScanProtocol_2014_2" to ValueOf;
				// "ScanProtocol20142" is only the property name and does not name this constant.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_2014_2.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_Pre1999']"
			[global::Android.Runtime.Register ("ScanProtocol_Pre1999")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocolPre1999 {
				// Java ScanProtocol_Pre1999 surfaces here as ScanProtocolPre1999.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_Pre1999.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/field[@name='ScanProtocol_Undefined']"
			[global::Android.Runtime.Register ("ScanProtocol_Undefined")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ScanProtocolUndefined {
				// ScanProtocol_Undefined is a real constant, distinct from a null result of
				// FromValue. Code that handles an unknown generation may need to test for both.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (_members.StaticFields.GetObjectValue ("ScanProtocol_Undefined.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal wrapping constructor for ProtocolGeneration constants.
			/// </summary>
			internal ProtocolGeneration (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration", typeof (ProtocolGeneration));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("fromValue", "(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration FromValue (int v)
			{
				const string __id = "fromValue.(I)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (v);
				// Calls Java ProtocolGeneration.fromValue(v). Whatever Java does for an unmapped
				// v, whether it returns null or throws, passes straight through to the caller.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "")]
			public unsafe int ToValue ()
			{
				const string __id = "toValue.()I";

				// Virtual JNI call that returns the constant's int code.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration ValueOf (string name)
			{
				// name must use the Java spelling with underscores, for example
				// "ScanProtocol_2000". The string reference is released in the finally block
				// below.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ProtocolGeneration']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ProtocolGeneration;";

				// Returns the ProtocolGeneration constants as a new array in Java declaration
				// order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ProtocolGeneration));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanArea']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanArea", DoNotGenerateAcw=true)]
		public partial class ScanArea : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanArea']/field[@name='XEnd']"
			[global::Android.Runtime.Register ("XEnd")]
			public int XEnd {
				// Reads the Java int field XEnd on every access. No check is made here: XEnd may
				// be below XStart, and the units are whatever the Java side uses.
				get {
					return _members.InstanceFields.GetInt32Value ("XEnd.I", this);
				}
				set {
					// Writes XEnd into the Java object right away. Setting all four edges takes
					// four separate JNI writes, and the Java object holds a mix of old and new
					// values between them.
					_members.InstanceFields.SetValue ("XEnd.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanArea']/field[@name='XStart']"
			[global::Android.Runtime.Register ("XStart")]
			public int XStart {
				// XStart uses the same field pattern as XEnd.
				get {
					return _members.InstanceFields.GetInt32Value ("XStart.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("XStart.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanArea']/field[@name='YEnd']"
			[global::Android.Runtime.Register ("YEnd")]
			public int YEnd {
				// YEnd and YStart follow the same pattern. Each get or set is a JNI field access
				// on the wrapped object.
				get {
					return _members.InstanceFields.GetInt32Value ("YEnd.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("YEnd.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanArea']/field[@name='YStart']"
			[global::Android.Runtime.Register ("YStart")]
			public int YStart {
				get {
					return _members.InstanceFields.GetInt32Value ("YStart.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("YStart.I", this, value);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Wraps an existing Java ScanArea, whose four edges are then read and written through
			/// it.
			/// </summary>
			protected ScanArea (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanArea", typeof (ScanArea));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanDocumentSideMargin']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanDocumentSideMargin", DoNotGenerateAcw=true)]
		public partial class ScanDocumentSideMargin : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanDocumentSideMargin']/field[@name='Height']"
			[global::Android.Runtime.Register ("Height")]
			public double Height {
				get {
					return _members.InstanceFields.GetDoubleValue ("Height.D", this);
				}
				// Writes the double straight into the Java object, with no range check.
				set {
					_members.InstanceFields.SetValue ("Height.D", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanDocumentSideMargin']/field[@name='Width']"
			[global::Android.Runtime.Register ("Width")]
			public double Width {
				// Width uses the same double field pattern as Height.
				get {
					return _members.InstanceFields.GetDoubleValue ("Width.D", this);
				}
				set {
					_members.InstanceFields.SetValue ("Width.D", this, value);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Wraps an existing Java ScanDocumentSideMargin.
			/// </summary>
			protected ScanDocumentSideMargin (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanDocumentSideMargin", typeof (ScanDocumentSideMargin));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat", DoNotGenerateAcw=true)]
		public sealed partial class ScanImageDataFormat : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/field[@name='Bitmap_BGR24']"
			[global::Android.Runtime.Register ("Bitmap_BGR24")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat BitmapBGR24 {
				// Reads Bitmap_BGR24. The managed name BitmapBGR24 drops the underscore, so
				// ValueOf needs the underscored Java name.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (_members.StaticFields.GetObjectValue ("Bitmap_BGR24.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/field[@name='Bitmap_BlackAndWhite']"
			[global::Android.Runtime.Register ("Bitmap_BlackAndWhite")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat BitmapBlackAndWhite {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (_members.StaticFields.GetObjectValue ("Bitmap_BlackAndWhite.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/field[@name='Bitmap_Gray8']"
			[global::Android.Runtime.Register ("Bitmap_Gray8")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat BitmapGray8 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (_members.StaticFields.GetObjectValue ("Bitmap_Gray8.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/field[@name='Bitmap_RGB24']"
			[global::Android.Runtime.Register ("Bitmap_RGB24")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat BitmapRGB24 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (_members.StaticFields.GetObjectValue ("Bitmap_RGB24.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/field[@name='Bitmap_RGB8']"
			[global::Android.Runtime.Register ("Bitmap_RGB8")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat BitmapRGB8 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (_members.StaticFields.GetObjectValue ("Bitmap_RGB8.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/field[@name='Jpeg']"
			[global::Android.Runtime.Register ("Jpeg")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat Jpeg {
				// This enum's Java field is spelled Jpeg, while DataCompression uses JPEG.
				// ValueOf("Jpeg") is the spelling for this enum, and "JPEG" belongs to
				// DataCompression.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (_members.StaticFields.GetObjectValue ("Jpeg.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Internal wrapping constructor for ScanImageDataFormat constants.
			/// </summary>
			internal ScanImageDataFormat (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat", typeof (ScanImageDataFormat));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "")]
			public unsafe int ToValue ()
			{
				const string __id = "toValue.()I";

				// Virtual JNI call to the constant's toValue, which returns its int code.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat ValueOf (string name)
			{
				// ValueOf needs the Java spelling, for example "Bitmap_Gray8" for BitmapGray8. The
				// temporary string is released in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanImageDataFormat']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanImageDataFormat;";

				// New array of the ScanImageDataFormat constants, in Java declaration order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanImageDataFormat));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode", DoNotGenerateAcw=true)]
		public abstract partial class ScanMode : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/field[@name='C256']"
			[global::Android.Runtime.Register ("C256")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode C256 {
				// Reads C256. ScanMode is abstract, so this constant and the others arrive wrapped
				// as ScanModeInvoker.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (_members.StaticFields.GetObjectValue ("C256.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/field[@name='CGRAY']"
			[global::Android.Runtime.Register ("CGRAY")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode Cgray {
				// Java CGRAY is exposed as Cgray, so ValueOf wants "CGRAY".
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (_members.StaticFields.GetObjectValue ("CGRAY.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/field[@name='ERRDIF']"
			[global::Android.Runtime.Register ("ERRDIF")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode Errdif {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (_members.StaticFields.GetObjectValue ("ERRDIF.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/field[@name='GRAY256']"
			[global::Android.Runtime.Register ("GRAY256")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode Gray256 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (_members.StaticFields.GetObjectValue ("GRAY256.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/field[@name='TEXT']"
			[global::Android.Runtime.Register ("TEXT")]
			public static global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode Text {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (_members.StaticFields.GetObjectValue ("TEXT.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Protected wrapping constructor; ScanModeInvoker chains to it.
			/// </summary>
			protected ScanMode (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached callback delegate for toValue, set by GetToValueHandler on first request.
			/// </summary>
			static Delegate cb_toValue;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in ToValue's Register attribute. The runtime looks it up by that
			/// name, so renaming it breaks registration of the native callback.
			/// </summary>
			static Delegate GetToValueHandler ()
			{
				if (cb_toValue == null)
					cb_toValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_ToValue);
				return cb_toValue;
			}

			/// <summary>
			/// Native entry point for Java calls to toValue on an object with a managed peer. The
			/// Java reference is borrowed (DoNotTransfer), and the managed ToValue supplies the
			/// answer.
			/// </summary>
			static int n_ToValue (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ToValue ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/method[@name='toValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toValue", "()I", "GetToValueHandler")]
			public virtual unsafe int ToValue ()
			{
				const string __id = "toValue.()I";

				// A plain wrapper makes a normal virtual JNI call here. A managed subclass reaches
				// Java's toValue non-virtually, so calling base.ToValue() from an override does
				// not recurse through n_ToValue.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode ValueOf (string name)
			{
				// Temporary Java string for name, deleted in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's valueOf throws IllegalArgumentException for a name that matches no
					// constant, such as a managed spelling that differs from the Java one.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanMode']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode;";

				// Fresh Java array; each element is wrapped through ScanModeInvoker.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanMode));
			}
		}

		/// <summary>
		/// Concrete wrapper for Java ScanMode objects. It is registered under the same Java class
		/// name, so the runtime can use it where the abstract ScanMode cannot be created.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode", DoNotGenerateAcw=true)]
		internal class ScanModeInvoker : ScanMode {

			/// <summary>
			/// Constructor the runtime calls to wrap a Java ScanMode reference. It forwards the
			/// ownership handling to ScanMode.
			/// </summary>
			public ScanModeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// ThresholdType is the invoker type, so the inherited ToValue called on an invoker
			/// takes the normal virtual JNI path to the constant's Java toValue.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Member table that names Java ScanMode, with ScanModeInvoker as its managed type.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanMode", typeof (ScanModeInvoker));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScannerInformation", DoNotGenerateAcw=true)]
		public partial class ScannerInformation : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']/field[@name='mMaxHeightMM']"
			[global::Android.Runtime.Register ("mMaxHeightMM")]
			public int MMaxHeightMM {
				// Reads the Java int field mMaxHeightMM. The property name only upper-cases the
				// first letter of the Java name, and the other three size fields follow the same
				// pattern.
				get {
					return _members.InstanceFields.GetInt32Value ("mMaxHeightMM.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("mMaxHeightMM.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']/field[@name='mMaxHeightPixel']"
			[global::Android.Runtime.Register ("mMaxHeightPixel")]
			public int MMaxHeightPixel {
				get {
					return _members.InstanceFields.GetInt32Value ("mMaxHeightPixel.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("mMaxHeightPixel.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']/field[@name='mMaxWidthMM']"
			[global::Android.Runtime.Register ("mMaxWidthMM")]
			public int MMaxWidthMM {
				get {
					return _members.InstanceFields.GetInt32Value ("mMaxWidthMM.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("mMaxWidthMM.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']/field[@name='mMaxWidthPixel']"
			[global::Android.Runtime.Register ("mMaxWidthPixel")]
			public int MMaxWidthPixel {
				get {
					return _members.InstanceFields.GetInt32Value ("mMaxWidthPixel.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("mMaxWidthPixel.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']/field[@name='mResolution']"
			[global::Android.Runtime.Register ("mResolution")]
			public global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanResolution MResolution {
				// Reads the Java object field mResolution and wraps it; a null field yields null.
				// The wrapper is a live view of that Java ScanResolution, so setting its Width or
				// Height changes the object this ScannerInformation refers to.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandParameters.ScanResolution> (_members.InstanceFields.GetObjectValue ("mResolution.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanResolution;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				// Stores value in the Java field, and a null value stores a Java null.
				set {
					// Makes a local JNI reference to value's Java object for the duration of the
					// call, or IntPtr.Zero for null.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("mResolution.Lcom/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanResolution;", this, new JniObjectReference (native_value));
					} finally {
						// The field now holds its own reference, so the temporary local one is
						// released even if SetValue throws.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScannerInformation']/field[@name='mSource']"
			[global::Android.Runtime.Register ("mSource")]
			public global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource MSource {
				get {
					// The key names a type in the com.rendatix.sdk.common.device.scanner package,
					// not this one. Both the package and the class must match the Java field's
					// declared type.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScanPaperSource> (_members.InstanceFields.GetObjectValue ("mSource.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
				// The setter uses the same cross-package field key as the getter, and the two keys
				// must stay identical.
				set {
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("mSource.Lcom/rendatix/sdk/common/device/scanner/ScanPaperSource;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Wraps an existing Java ScannerInformation.
			/// </summary>
			protected ScannerInformation (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScannerInformation", typeof (ScannerInformation));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanResolution']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanResolution", DoNotGenerateAcw=true)]
		public partial class ScanResolution : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanResolution']/field[@name='Height']"
			[global::Android.Runtime.Register ("Height")]
			public int Height {
				// Reads the Java int field Height of this resolution object on every access.
				get {
					return _members.InstanceFields.GetInt32Value ("Height.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("Height.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanResolution']/field[@name='Width']"
			[global::Android.Runtime.Register ("Width")]
			public int Width {
				get {
					return _members.InstanceFields.GetInt32Value ("Width.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("Width.I", this, value);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Wraps an existing Java ScanResolution. It is used when GetObject wraps one, as in
			/// ScannerInformation.MResolution.
			/// </summary>
			protected ScanResolution (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanResolution']/constructor[@name='ScanCommandParameters.ScanResolution' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(II)V", "")]
			public unsafe ScanResolution (int w, int h) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Already bound: the Java object exists, so w and h are not passed again.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// Signature of the Java ScanResolution(int, int) constructor: two ints, void
				// return.
				const string __id = "(II)V";
				// Two stack slots in parameter order; the Java constructor receives w first and h
				// second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Order matters here. Swapping these two lines would pass h first, so new
				// ScanResolution(300, 600) would reach Java as (600, 300) with no error.
				__args [0] = new JniArgumentValue (w);
				__args [1] = new JniArgumentValue (h);
				// Starts creation for the runtime type, passing the same argument buffer that
				// FinishCreateInstance receives.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes creation with the same signature and arguments, after SetHandle has
				// bound the wrapper.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}

			/// <summary>
			/// Member table for ScanCommandParameters$ScanResolution, shared by the field
			/// properties and the constructor.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanResolution", typeof (ScanResolution));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanSize']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanSize", DoNotGenerateAcw=true)]
		public partial class ScanSize : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanSize']/field[@name='Height']"
			[global::Android.Runtime.Register ("Height")]
			public int Height {
				// Reads the Java int field Height. ScanSize and ScanResolution both have int
				// Height and Width, but they are separate Java classes and are not
				// interchangeable.
				get {
					return _members.InstanceFields.GetInt32Value ("Height.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("Height.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanSize']/field[@name='Width']"
			[global::Android.Runtime.Register ("Width")]
			public int Width {
				get {
					return _members.InstanceFields.GetInt32Value ("Width.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("Width.I", this, value);
				}
			}

			internal  static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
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
			/// Wraps an existing Java ScanSize.
			/// </summary>
			protected ScanSize (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandParameters.ScanSize']/constructor[@name='ScanCommandParameters.ScanSize' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ScanSize () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already bound to this wrapper.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				const string __id = "()V";

				// The ()V constructor takes no arguments, so null is passed for the argument
				// buffer.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Member table for ScanCommandParameters$ScanSize, used by Height, Width and the
			/// constructor.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandParameters$ScanSize", typeof (ScanSize));
		}
	}
}
