/*
 * Exposes a Java enum of media sizes to .NET. Each static property reads one enum constant from
 * the Java class through JNI and wraps it as a managed MediaSize. Height, Width and Name read and
 * write fields on the Java constant directly. All JNI access goes through the shared _members
 * table, keyed by strings made of a Java member name followed by its JNI type descriptor.
 * FromName, ValueOf and Values call static Java methods, and any string argument is passed as a
 * temporary Java string that is freed after the call. Instances come only from Java, because the
 * constructor is internal and only wraps an existing reference.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/MediaSize", DoNotGenerateAcw=true)]
	public sealed partial class MediaSize : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='A3']"
		[Register ("A3")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize A3 {
			get {
				// Reads the static field and hands the returned local reference to GetObject with
				// TransferLocalRef, so the wrapper takes over that reference and nothing here
				// deletes it. No managed copy of the constant is cached, so every access repeats
				// the JNI field read.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("A3.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='A4']"
		[Register ("A4")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize A4 {
			get {
				// The lookup key is the Java field name, a dot, and its JNI descriptor, where
				// L...; names an object of the enum class itself. Both parts must match the Java
				// declaration exactly, or the field lookup fails at run time when this property is
				// first read.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("A4.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='A5']"
		[Register ("A5")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize A5 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("A5.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='A6']"
		[Register ("A6")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize A6 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("A6.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='B4']"
		[Register ("B4")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize B4 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("B4.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='B5']"
		[Register ("B5")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize B5 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("B5.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='B6']"
		[Register ("B6")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize B6 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("B6.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='BusinessCard']"
		[Register ("BusinessCard")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize BusinessCard {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("BusinessCard.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='BusinessCardLandscape']"
		[Register ("BusinessCardLandscape")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize BusinessCardLandscape {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("BusinessCardLandscape.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='C5Envelope']"
		[Register ("C5Envelope")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize C5Envelope {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("C5Envelope.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='DLEnvelope']"
		[Register ("DLEnvelope")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize DLEnvelope {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("DLEnvelope.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Executive']"
		[Register ("Executive")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Executive {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Executive.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Folio']"
		[Register ("Folio")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Folio {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Folio.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Hagaki']"
		[Register ("Hagaki")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Hagaki {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Hagaki.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='height']"
		[Register ("height")]
		public double Height {
			get {
				// Reads the Java instance field of type double (descriptor D) on the Java object
				// behind this wrapper. The value lives only on the Java side, so there is no
				// managed field to keep in sync.
				return _members.InstanceFields.GetDoubleValue ("height.D", this);
			}
			set {
				// Writes the Java field directly. Each enum constant is a single object shared by
				// the whole process, so a change here is seen by every later read of that
				// constant, from .NET or from Java.
				_members.InstanceFields.SetValue ("height.D", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Index4x6']"
		[Register ("Index4x6")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Index4x6 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Index4x6.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='JISB4']"
		[Register ("JISB4")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Jisb4 {
			get {
				// The managed name Jisb4 differs in case from the Java constant. Only the Register
				// attribute and the key string must stay JISB4 for the field to resolve.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("JISB4.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='JISB5']"
		[Register ("JISB5")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Jisb5 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("JISB5.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Ledger']"
		[Register ("Ledger")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Ledger {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Ledger.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Legal']"
		[Register ("Legal")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Legal {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Legal.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Letter']"
		[Register ("Letter")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Letter {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Letter.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='name']"
		[Register ("name")]
		public string Name {
			get {
				// GetString turns the field's java.lang.String into a managed string and, because
				// of TransferLocalRef, releases the local reference it was given.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("name.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString creates a Java string as a local reference. The field keeps its own
				// reference once SetValue has stored it.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("name.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// Freed in finally so the local reference is released even when SetValue
					// throws. Local references that are never freed, for example in a loop, can
					// fill the JNI local reference table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Photo2L']"
		[Register ("Photo2L")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Photo2L {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Photo2L.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='PhotoL']"
		[Register ("PhotoL")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize PhotoL {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("PhotoL.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='Undefined']"
		[Register ("Undefined")]
		public static global::Com.Rendatix.Sdk.Common.Device.MediaSize Undefined {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (_members.StaticFields.GetObjectValue ("Undefined.Lcom/rendatix/sdk/common/device/MediaSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/field[@name='width']"
		[Register ("width")]
		public double Width {
			get {
				// Width and Height are read by separate JNI calls. A setter running concurrently
				// can therefore change one of them between the two reads.
				return _members.InstanceFields.GetDoubleValue ("width.D", this);
			}
			set {
				_members.InstanceFields.SetValue ("width.D", this, value);
			}
		}

		/// <summary>
		/// Raw handle of the Java class object this wrapper binds, taken from the peer type held by
		/// _members. It is a class reference, not an instance, and it belongs to _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single per-class table through which every field and method access in this file runs. It
		/// is bound to the Java class name and the managed type, and it resolves members from the
		/// name-plus-descriptor keys when they are used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/MediaSize", typeof (MediaSize));

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2096:Call to 'System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(RuntimeTypeHandle)' can break functionality when trimming application code. The native platform classes referenced may be trimmed from the application", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The runtime reads this to find the Java class and member lookups for instances of
			// this wrapper. It must return the same _members table used by the properties above.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2096:Call to 'System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(RuntimeTypeHandle)' can break functionality when trimming application code. The native platform classes referenced may be trimmed from the application", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2055:Either the type on which the MakeGenericType is called can't be statically determined, or the type parameters to be used for generic arguments can't be statically determined.", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the bound Java class. The Java.Lang.Object base compares it, together with
			// ThresholdType, against an instance's actual types when choosing how to dispatch
			// calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2096:Call to 'System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(RuntimeTypeHandle)' can break functionality when trimming application code. The native platform classes referenced may be trimmed from the application", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2055:Either the type on which the MakeGenericType is called can't be statically determined, or the type parameters to be used for generic arguments can't be statically determined.", Justification = "Java interop requires reflection.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed counterpart of ThresholdClass, namely the type recorded in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps a Java reference that already exists, as GetObject does when it materializes
		/// a constant; transfer says whether the wrapper takes over that reference. Because it is
		/// internal, code outside this assembly cannot create instances that have no Java enum
		/// constant behind them.
		/// </summary>
		internal MediaSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/method[@name='fromName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromName", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/MediaSize;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.MediaSize FromName (string v)
		{
			// Converts the argument to a Java string local reference. The finally block below
			// frees it whether or not the call succeeds.
			IntPtr native_v = global::Android.Runtime.JNIEnv.NewString (v);
			try {
				// A one-slot argument array on the stack matches the single String parameter in
				// the method signature and needs no freeing.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_v);
				// Calls the static Java method. A Java exception thrown there propagates out of
				// this call, and the finally block still runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromName.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/MediaSize;", __args);
				// A null Java result gives a zero handle, which GetObject turns into a managed
				// null, so callers should check the result.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_v);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/MediaSize;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.MediaSize ValueOf (string name)
		{
			// valueOf is the Java enum method that matches the declared constant name exactly and
			// with case, such as A3 or JISB4 but not Jisb4. An unknown name makes Java throw
			// IllegalArgumentException.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/MediaSize;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.MediaSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='MediaSize']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/MediaSize;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.MediaSize[] Values ()
		{
			// values returns a new Java array of every constant in declaration order. GetArray
			// copies it into a managed MediaSize array and wraps each element; the cast is needed
			// because GetArray returns an untyped Array. Changing the managed array does not
			// change the enum.
			return (global::Com.Rendatix.Sdk.Common.Device.MediaSize[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/device/MediaSize;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.MediaSize));
		}

	}
}
