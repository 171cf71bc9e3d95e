/*
 * Exposes a Java device specification object and its nested Java enums to C# through JNI. The
 * outer class reads and writes Java instance fields directly. Each field is typed as one of the
 * nested enums or as a type from the device namespaces, and one static lookup takes a model name
 * and returns a specification or null. Each nested enum offers ValueOf, Values and one static
 * property per listed constant, all resolved through that enum's own member table by a key made of
 * the member name and its JNI signature. Every member turns managed values into local JNI
 * references, makes one JNI call, wraps the returned reference and deletes each local reference it
 * created.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Presets {

// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec']"
[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec", DoNotGenerateAcw=true)]
public class RendatixDeviceMasterSpec : global::Java.Lang.Object {
	/// <summary>
	/// Member table for the outer Java class. Every field and method access below passes a key of
	/// the form name.signature, and the table resolves and caches the JNI field or method ID for
	/// that key, so only the first use of a key pays for the lookup. The class path uses slashes as
	/// JNI requires and must match the Java class exactly, or lookups through this table fail with
	/// a Java error.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec", typeof (RendatixDeviceMasterSpec));

	/// <summary>
	/// Raw JNI handle of the Java class, taken from the same member table as ThresholdClass, so the
	/// two always agree. It is internal so code elsewhere in the assembly can pass the class handle
	/// to JNIEnv calls. The handle belongs to the member table, and callers must not delete it.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Overriding this makes Java.Lang.Object resolve members for this instance against the outer
	/// Java class instead of java.lang.Object. The two attributes only hide the property from the
	/// debugger and from code completion and change nothing at run time.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType both report this class, which tells the runtime that this
	/// binding type is the boundary of its own members. An instance whose managed type is exactly
	/// this class is then handled as a plain wrapper of the Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Managed type stored in the member table, the typeof argument given on the _members line. If
	/// the class is renamed, that argument must change with it, or this property and the table
	/// would describe a different type.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap a Java object that already exists. DoNotGenerateAcw means no
	/// Java-side type is produced for this class. With no public constructor declared, instances
	/// come from GetRendatixDeviceMasterSpec or from Java.
	/// </summary>
	protected RendatixDeviceMasterSpec (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec']/method[@name='getRendatixDeviceMasterSpec' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("getRendatixDeviceMasterSpec", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec;", "")]
	public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec? GetRendatixDeviceMasterSpec (string? modelName)
	{
		// Converts the model name into a new JNI local string reference. A null model name gives a
		// zero handle, which reaches Java as null. What the Java method returns for null or for a
		// name it does not know is decided on the Java side.
		IntPtr native_modelName = JNIEnv.NewString (modelName);
		// The try starts only after the string exists, so the finally releases it on every path.
		// That covers a normal return and a Java exception rethrown in C#.
		try {
			// One-element argument buffer on the stack, matching the single String parameter in
			// the signature. It lives only until the method returns, so the pointer must never be
			// stored or passed out. This pointer is why the method is marked unsafe.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// Places the raw string handle in the first argument slot. The reference is only
			// borrowed here and is not released, so it has to stay alive until the call on the
			// next line finishes.
			__args [0] = new JniArgumentValue (native_modelName);
			// Calls the Java static lookup method by its name.signature key. The signature fixes
			// one String argument and a return of the outer class type, and it must match the Java
			// method exactly or the method lookup fails. A Java exception thrown by the method is
			// raised in C# as a managed Java exception, and the finally still runs.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getRendatixDeviceMasterSpec.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec;", __args);
			// Wraps the returned local reference in a managed peer. TransferLocalRef hands the
			// reference to GetObject, which releases it once wrapped, so the caller holds only the
			// managed object. When Java returns null the handle is zero and the result is null,
			// hence the nullable return type. This runs before the finally, so the argument string
			// is still alive while the result is wrapped.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Frees the local reference made for the model name. Without this, each call would
			// leave one reference in the current JNI frame. A thread calling the lookup in a long
			// loop without returning to Java could then fill the local reference table.
			JNIEnv.DeleteLocalRef (native_modelName);
		}
	}

	/// <summary>
	/// Each instance property from here on reads or writes one Java instance field directly, with
	/// no Java method in between, so values pass straight to and from the field. The part of the
	/// key after the field name is the JNI type descriptor and must match the field's declared Java
	/// type, or the field lookup fails.
	/// </summary>
	[Register ("deviceModelType")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.DeviceModelType? DeviceModelType {
		// GetObjectValue returns a new local reference to what the field holds, and GetObject
		// wraps it and, through TransferLocalRef, releases it. A field holding Java null gives a
		// zero handle, and the property then returns null. Every read makes a fresh JNI call, so
		// code using the value several times can keep it in a local variable.
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.DeviceModelType> (_members.InstanceFields.GetObjectValue ("deviceModelType.Lcom/rendatix/sdk/common/device/DeviceModelType;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		// The setter stores the Java object behind the managed value into the field. Once the
		// store completes, Java holds its own reference through the field, so the temporary local
		// reference can be freed at once.
		set {
			// ToLocalJniHandle makes a new local reference to the Java object wrapped by value, or
			// a zero handle for null. Assigning null therefore clears the Java field.
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				// JniObjectReference wraps the raw handle without taking ownership of it. SetValue
				// resolves the field ID from the key and writes the reference into this object's
				// field.
				_members.InstanceFields.SetValue ("deviceModelType.Lcom/rendatix/sdk/common/device/DeviceModelType;", this, new JniObjectReference (native_value));
			} finally {
				// Releases the temporary reference from ToLocalJniHandle. It sits in a finally so
				// the reference is freed even if SetValue throws, and the field keeps its own
				// reference, so the stored object stays reachable from Java.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport", DoNotGenerateAcw=true)]
	public sealed class AutoDocumentSizeScanSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Wraps the Java enum nested inside RendatixDeviceMasterSpec. The $ is the JNI separator
		/// for a nested class and must be kept as written.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport", typeof (AutoDocumentSizeScanSupport));

		/// <summary>
		/// Handle of the nested Java enum class, taken from this enum's own member table. Each
		/// nested enum has a separate table keyed by its own class path, so this handle never
		/// refers to the outer class or to a sibling enum.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points Java.Lang.Object member lookups for these constants at the nested enum class
		/// rather than at java.lang.Enum.
		/// </summary>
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
		/// Internal, so code outside this assembly cannot construct new constants. Instances arise
		/// only when the runtime wraps references returned by ValueOf, by Values or by the static
		/// properties below.
		/// </summary>
		internal AutoDocumentSizeScanSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport ValueOf (string name)
		{
			// Builds a local string for the constant name. The Java enum's valueOf matches names
			// exactly and is case-sensitive, so "On" finds the On constant while "on" does not. A
			// null or unknown name makes the Java side throw, and the exception arrives here as a
			// managed one.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Static call to the enum's own valueOf. The signature returns this nested enum,
				// so the lookup finds this one-argument method and not the inherited two-argument
				// Enum.valueOf, which has a different signature.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;", __args);
				// A successful lookup always yields a constant, so this result is not declared
				// nullable. The local reference is handed to GetObject, which releases it after
				// wrapping.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the name string after both the call and the wrapping are done. It also
				// runs when valueOf throws for a bad name.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport[] Values ()
		{
			// Calls the Java values() method, passing null because it takes no arguments. It
			// converts the returned Java array into a managed array of wrappers in declaration
			// order, and TransferLocalRef releases the Java array reference once the elements are
			// copied out. Java builds a new array on each call, so changing the managed array
			// changes no Java state. Values returns every constant the Java enum declares, while
			// each property below gives only one.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport));
		}

		/// <summary>
		/// Reads the Java static field holding the Off constant. Each access performs a JNI static
		/// field read and wraps the result. A Java enum constant is a single object, so repeated
		/// reads refer to the same Java object.
		/// </summary>
		[Register ("Off")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport? Off {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport> (_members.StaticFields.GetObjectValue ("Off.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same static field read as Off, keyed by the On field name and this enum's descriptor.
		/// The descriptor is part of the field lookup, so it must name this nested enum and not one
		/// of its siblings that also has an On constant.
		/// </summary>
		[Register ("On")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport? On {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport> (_members.StaticFields.GetObjectValue ("On.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ColorSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport", DoNotGenerateAcw=true)]
	public sealed class ColorSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for the ColorSupport enum. This one enum types both PrintColorSupport and
		/// ScanColorSupport on the outer class, so a value read from either field can be written to
		/// the other.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport", typeof (ColorSupport));

		/// <summary>
		/// Class handle of ColorSupport, owned by the table above. It can be passed to JNI calls,
		/// but callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Only the runtime creates these wrappers, around references that the Java side supplies.
		/// </summary>
		internal ColorSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ColorSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport ValueOf (string name)
		{
			// ValueOf here accepts only the names of ColorSupport constants, for example
			// "ColorOnly" or "Monochrome". A name from another enum, such as "On", has no match in
			// this enum and throws on the Java side.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// The return type in the signature is ColorSupport, and it must match the Java
				// method, or the method ID lookup fails before any call is made.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the name string in every case, including when valueOf throws for a name
				// this enum does not have.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ColorSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport[] Values ()
		{
			// Returns the ColorSupport constants as a new managed array. The properties below
			// cover ColorMono, ColorOnly and Monochrome, while Values reports the Java enum's full
			// list in its declared order.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport));
		}

		/// <summary>
		/// ColorMono, ColorOnly and Monochrome each read their own static field. Code that chooses
		/// behaviour from a ColorSupport value needs a case for each of them, plus null, since a
		/// field of this type may hold any of these.
		/// </summary>
		[Register ("ColorMono")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport? ColorMono {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport> (_members.StaticFields.GetObjectValue ("ColorMono.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the ColorOnly static field by its own key. The descriptor repeats the ColorSupport
		/// type, so copying this property for a new constant means changing only the field name in
		/// both places.
		/// </summary>
		[Register ("ColorOnly")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport? ColorOnly {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport> (_members.StaticFields.GetObjectValue ("ColorOnly.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the Monochrome static field. As with the other constants, the nullable type
		/// reflects only that a zero handle would become null.
		/// </summary>
		[Register ("Monochrome")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport? Monochrome {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport> (_members.StaticFields.GetObjectValue ("Monochrome.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.CornerScanSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport", DoNotGenerateAcw=true)]
	public sealed class CornerScanSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for CornerScanSupport. It has the same Off and On shape as the other
		/// toggles but is a separate Java type, so its constants cannot stand in for those of
		/// DuplexSupport or ScanSupport even though the names match.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport", typeof (CornerScanSupport));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Internal constructor, as for every nested enum here, so managed code gets
		/// CornerScanSupport values only from the Java side.
		/// </summary>
		internal CornerScanSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.CornerScanSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport ValueOf (string name)
		{
			// Local string for the constant name. For this enum, "Off" and "On" resolve to the
			// constants exposed below, and other names are left to the Java side to reject.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the name string after the call, whether valueOf returned a constant or
				// threw.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.CornerScanSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport[] Values ()
		{
			// New managed array of every CornerScanSupport constant, converted from the Java array
			// that values() returns, with the array reference released by TransferLocalRef.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport));
		}

		/// <summary>
		/// Off constant of CornerScanSupport, read from its static field. It is the value to
		/// compare against when ScanCornerScanSupport is read.
		/// </summary>
		[Register ("Off")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport? Off {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport> (_members.StaticFields.GetObjectValue ("Off.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// On constant of CornerScanSupport, read through this enum's own member table, not the
		/// table of any sibling enum.
		/// </summary>
		[Register ("On")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport? On {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport> (_members.StaticFields.GetObjectValue ("On.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.DirectPrintingSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport", DoNotGenerateAcw=true)]
	public sealed class DirectPrintingSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for DirectPrintingSupport, whose constants type the
		/// PrintDirectPrintingSupport field on the outer class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport", typeof (DirectPrintingSupport));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Internal constructor; DirectPrintingSupport values come only from the Java side.
		/// </summary>
		internal DirectPrintingSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.DirectPrintingSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport ValueOf (string name)
		{
			// Turns the constant name into a local JNI string. Names are matched exactly, so "Off"
			// and "On" resolve, while other spellings throw on the Java side.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the name string on every path out of ValueOf.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.DirectPrintingSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport[] Values ()
		{
			// Converts the Java values() array into a new managed array of DirectPrintingSupport
			// wrappers in declared order.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport));
		}

		/// <summary>
		/// Static field read for the Off constant of DirectPrintingSupport.
		/// </summary>
		[Register ("Off")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport? Off {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport> (_members.StaticFields.GetObjectValue ("Off.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static field read for the On constant. The descriptor must name DirectPrintingSupport,
		/// since the field lookup includes the type.
		/// </summary>
		[Register ("On")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport? On {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport> (_members.StaticFields.GetObjectValue ("On.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.DuplexSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport", DoNotGenerateAcw=true)]
	public sealed class DuplexSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for DuplexSupport. This enum types both PrintDuplexSupport and
		/// ScanDuplexSupport, so print and scan duplex fields share its constants.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport", typeof (DuplexSupport));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Internal constructor; DuplexSupport values come only from the Java side.
		/// </summary>
		internal DuplexSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.DuplexSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport ValueOf (string name)
		{
			// Local string for the constant name. An exact match such as "On" returns that
			// constant, and anything else throws from the Java valueOf.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the name string after the call and the wrapping, or after a throw.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.DuplexSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport[] Values ()
		{
			// Returns all DuplexSupport constants as a new managed array; changing that array
			// leaves the Java enum untouched.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport));
		}

		/// <summary>
		/// Off constant of DuplexSupport, read from its static field on each access.
		/// </summary>
		[Register ("Off")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport? Off {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport> (_members.StaticFields.GetObjectValue ("Off.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// On constant of DuplexSupport, a different Java object from the On constants of the other
		/// toggle enums.
		/// </summary>
		[Register ("On")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport? On {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport> (_members.StaticFields.GetObjectValue ("On.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.GroundColorRemoveScanSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport", DoNotGenerateAcw=true)]
	public sealed class GroundColorRemoveScanSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for GroundColorRemoveScanSupport, the enum typing the
		/// ScanGroundColorRemoveSupport field.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport", typeof (GroundColorRemoveScanSupport));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Internal constructor; GroundColorRemoveScanSupport values come only from the Java side.
		/// </summary>
		internal GroundColorRemoveScanSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.GroundColorRemoveScanSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport ValueOf (string name)
		{
			// Local string for the constant name, matched exactly and case-sensitively by the Java
			// valueOf.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the name string in all cases.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.GroundColorRemoveScanSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport[] Values ()
		{
			// New managed array built from the Java values() result for this enum, with the Java
			// array reference released after the copy.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport));
		}

		/// <summary>
		/// Off constant of GroundColorRemoveScanSupport, read from its static field.
		/// </summary>
		[Register ("Off")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport? Off {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport> (_members.StaticFields.GetObjectValue ("Off.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// On constant of GroundColorRemoveScanSupport, read by its own field key.
		/// </summary>
		[Register ("On")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport? On {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport> (_members.StaticFields.GetObjectValue ("On.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ScanHardwareError']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError", DoNotGenerateAcw=true)]
	public sealed class ScanHardwareError : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for ScanHardwareError. No property of the outer class has this type, so its
		/// constants are reached only through ValueOf, Values or the three static properties below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError", typeof (ScanHardwareError));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Internal constructor; ScanHardwareError values come only from the Java side.
		/// </summary>
		internal ScanHardwareError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ScanHardwareError']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError ValueOf (string name)
		{
			// Local string for the constant name. Exact names such as "NoError" resolve, and a
			// name this enum lacks throws on the Java side.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the name string whether or not valueOf found a constant.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ScanHardwareError']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError[] Values ()
		{
			// Returns all ScanHardwareError constants in declared order as a new managed array.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError));
		}

		/// <summary>
		/// NoError is a constant of its own, read from its static field. A null result and NoError
		/// are different values and need separate checks.
		/// </summary>
		[Register ("NoError")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError? NoError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError> (_members.StaticFields.GetObjectValue ("NoError.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the UnnecessaryAreaScan constant by its own field key in this enum's table.
		/// </summary>
		[Register ("UnnecessaryAreaScan")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError? UnnecessaryAreaScan {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError> (_members.StaticFields.GetObjectValue ("UnnecessaryAreaScan.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the UselessBusinessCardAdfOption constant. Each of the three error properties
		/// makes its own static field read per access.
		/// </summary>
		[Register ("UselessBusinessCardAdfOption")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError? UselessBusinessCardAdfOption {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanHardwareError> (_members.StaticFields.GetObjectValue ("UselessBusinessCardAdfOption.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanHardwareError;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.XmlXPathClass reference: path="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ScanSupport']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport", DoNotGenerateAcw=true)]
	public sealed class ScanSupport : global::Java.Lang.Enum {
		/// <summary>
		/// Member table for ScanSupport. Its Off and On constants are separate from those of the
		/// other toggle enums, and no field on the outer class is typed with it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport", typeof (ScanSupport));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Internal constructor; ScanSupport values come only from the Java side.
		/// </summary>
		internal ScanSupport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ScanSupport']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport ValueOf (string name)
		{
			// Local string for the constant name passed to the Java valueOf.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the name string on every path.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.XmlXPathMethod="/api/package[@name='com.rendatix.sdk.common.presets']/class[@name='RendatixDeviceMasterSpec.ScanSupport']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport[] Values ()
		{
			// New managed array of all ScanSupport constants from the Java values() result.
			return (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport));
		}

		/// <summary>
		/// Off constant of ScanSupport, read from its static field.
		/// </summary>
		[Register ("Off")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport? Off {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport> (_members.StaticFields.GetObjectValue ("Off.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// On constant of ScanSupport. This is the last nested enum member, and the outer class's
		/// field properties follow.
		/// </summary>
		[Register ("On")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport? On {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ScanSupport> (_members.StaticFields.GetObjectValue ("On.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ScanSupport;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// Reads and writes the printColorSupport field along the same get and set path as
	/// DeviceModelType, so setting null writes Java null into the field.
	/// </summary>
	[Register ("printColorSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport? PrintColorSupport {
		// The descriptor names ColorSupport, so the Java field must be declared with that nested
		// enum type for the field lookup to succeed.
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport> (_members.InstanceFields.GetObjectValue ("printColorSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("printColorSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field holding a DirectPrintingSupport constant, read and written directly through JNI.
	/// </summary>
	[Register ("printDirectPrintingSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport? PrintDirectPrintingSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DirectPrintingSupport> (_members.InstanceFields.GetObjectValue ("printDirectPrintingSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			// Fresh local reference to the Java constant, or zero for null, released in the
			// finally after the store.
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("printDirectPrintingSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DirectPrintingSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field holding the print side's DuplexSupport constant; ScanDuplexSupport keeps the scan
	/// side's value in a separate field of the same type.
	/// </summary>
	[Register ("printDuplexSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport? PrintDuplexSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport> (_members.InstanceFields.GetObjectValue ("printDuplexSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("printDuplexSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field typed with PrinterModelType from the printer namespace. Its descriptor uses that
	/// package path, which must match the Java field's declared type.
	/// </summary>
	[Register ("printModelType")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterModelType? PrintModelType {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterModelType> (_members.InstanceFields.GetObjectValue ("printModelType.Lcom/rendatix/sdk/common/device/printer/PrinterModelType;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			// The value is converted to a local reference only for the duration of the store and
			// freed right after.
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("printModelType.Lcom/rendatix/sdk/common/device/printer/PrinterModelType;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field typed with PrinterPDL. It follows the same rules: null reads as null and a null write
	/// clears the Java field.
	/// </summary>
	[Register ("printPDL")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterPDL? PrintPDL {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Printer.PrinterPDL> (_members.InstanceFields.GetObjectValue ("printPDL.Lcom/rendatix/sdk/common/device/printer/PrinterPDL;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("printPDL.Lcom/rendatix/sdk/common/device/printer/PrinterPDL;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field typed with MediaSize from the device namespace, read and written without any Java
	/// accessor.
	/// </summary>
	[Register ("printPaperSizeSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.MediaSize? PrintPaperSizeSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.InstanceFields.GetObjectValue ("printPaperSizeSupport.Lcom/rendatix/sdk/common/device/MediaSize;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			// Local reference to the MediaSize object for the store, released in the finally once
			// the field holds its own reference.
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("printPaperSizeSupport.Lcom/rendatix/sdk/common/device/MediaSize;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field holding an AutoDocumentSizeScanSupport constant, with the key carrying the nested
	/// enum's descriptor.
	/// </summary>
	[Register ("scanAutoDocumentSizeSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport? ScanAutoDocumentSizeSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.AutoDocumentSizeScanSupport> (_members.InstanceFields.GetObjectValue ("scanAutoDocumentSizeSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanAutoDocumentSizeSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$AutoDocumentSizeScanSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Scan side field of type ColorSupport, kept separately from printColorSupport in its own Java
	/// field.
	/// </summary>
	[Register ("scanColorSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport? ScanColorSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.ColorSupport> (_members.InstanceFields.GetObjectValue ("scanColorSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanColorSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$ColorSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field holding a CornerScanSupport constant. The setter accepts only that enum type, so an On
	/// from another toggle enum cannot be assigned here.
	/// </summary>
	[Register ("scanCornerScanSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport? ScanCornerScanSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.CornerScanSupport> (_members.InstanceFields.GetObjectValue ("scanCornerScanSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanCornerScanSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$CornerScanSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field typed with ScannerModelSize from the scanner namespace, read and written directly.
	/// </summary>
	[Register ("scanDocumentSizeSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize? ScanDocumentSizeSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelSize> (_members.InstanceFields.GetObjectValue ("scanDocumentSizeSupport.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanDocumentSizeSupport.Lcom/rendatix/sdk/common/device/scanner/ScannerModelSize;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Scan side DuplexSupport field, independent of printDuplexSupport even though both share one
	/// enum type.
	/// </summary>
	[Register ("scanDuplexSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport? ScanDuplexSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.DuplexSupport> (_members.InstanceFields.GetObjectValue ("scanDuplexSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanDuplexSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$DuplexSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field holding a GroundColorRemoveScanSupport constant, read and written through the same JNI
	/// path as the other fields.
	/// </summary>
	[Register ("scanGroundColorRemoveSupport")]
	public unsafe global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport? ScanGroundColorRemoveSupport {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Presets.RendatixDeviceMasterSpec.GroundColorRemoveScanSupport> (_members.InstanceFields.GetObjectValue ("scanGroundColorRemoveSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanGroundColorRemoveSupport.Lcom/rendatix/sdk/common/presets/RendatixDeviceMasterSpec$GroundColorRemoveScanSupport;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field typed with HorizontalAlignment from the device namespace.
	/// </summary>
	[Register ("scanHorizontalAlignment")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment? ScanHorizontalAlignment {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.HorizontalAlignment> (_members.InstanceFields.GetObjectValue ("scanHorizontalAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanHorizontalAlignment.Lcom/rendatix/sdk/common/device/HorizontalAlignment;", this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Field typed with ScannerModelType. Like every field property here, each get and each set is
	/// one JNI call.
	/// </summary>
	[Register ("scanModelType")]
	public unsafe global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType? ScanModelType {
		get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.Scanner.ScannerModelType> (_members.InstanceFields.GetObjectValue ("scanModelType.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;", this).Handle, JniHandleOwnership.TransferLocalRef); }
		set {
			var native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue ("scanModelType.Lcom/rendatix/sdk/common/device/scanner/ScannerModelType;", this, new JniObjectReference (native_value));
			} finally {
				// Every field setter in the class ends with this same release. A new field
				// property should copy the full try and finally shape so the temporary reference
				// is always freed.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}
}
}
