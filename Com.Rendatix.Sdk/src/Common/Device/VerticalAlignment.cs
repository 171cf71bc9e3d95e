/*
 * Exposes a Java enum of vertical alignment constants to .NET, with each static property reading
 * one Java constant through JNI and wrapping it. Besides the standard ValueOf and Values lookups,
 * FromValue maps an int to a constant and ToValue returns a constant's int. Both call the Java
 * methods, so the mapping between numbers and constants is kept on the Java side and not here.
 * Instances come only from Java, through the internal wrapping constructor.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/VerticalAlignment", DoNotGenerateAcw=true)]
	public sealed partial class VerticalAlignment : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/field[@name='BOTTOM']"
		[Register ("BOTTOM")]
		public static global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment Bottom {
			get {
				// The Java name is BOTTOM and the managed name is Bottom. The key string and the
				// Register attribute must keep the upper-case Java name.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.StaticFields.GetObjectValue ("BOTTOM.Lcom/rendatix/sdk/common/device/VerticalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/field[@name='CENTER']"
		[Register ("CENTER")]
		public static global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment Center {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.StaticFields.GetObjectValue ("CENTER.Lcom/rendatix/sdk/common/device/VerticalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/field[@name='TOP']"
		[Register ("TOP")]
		public static global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment Top {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.StaticFields.GetObjectValue ("TOP.Lcom/rendatix/sdk/common/device/VerticalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/field[@name='UNDEFINED']"
		[Register ("UNDEFINED")]
		public static global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment Undefined {
			get {
				// Wrapped like the other constants. Nothing here chooses it as a default, so
				// whether FromValue ever returns it depends only on the Java method.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (_members.StaticFields.GetObjectValue ("UNDEFINED.Lcom/rendatix/sdk/common/device/VerticalAlignment;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared member table bound to the Java enum class; every key in this file is looked up
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/VerticalAlignment", typeof (VerticalAlignment));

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
			// Like ThresholdClass, this reports what _members was bound to, here the managed type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java constant reference. Because it is internal, outside code cannot
		/// use it to make values that have no Java constant behind them.
		/// </summary>
		internal VerticalAlignment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/method[@name='fromValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromValue", "(I)Lcom/rendatix/sdk/common/device/VerticalAlignment;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment FromValue (int v)
		{
			// An int argument travels by value, so unlike the string methods there is no Java
			// reference to create or free and no try/finally is needed.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (v);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("fromValue.(I)Lcom/rendatix/sdk/common/device/VerticalAlignment;", __args);
			// If the Java method returns null, the handle is zero and GetObject returns null. A
			// number with no matching constant may therefore show up as null rather than as an
			// exception, depending on the Java method.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/method[@name='toValue' and count(parameter)=0]"
		[Register ("toValue", "()I", "")]
		public unsafe int ToValue ()
		{
			// The lookup key joins the Java method name and its JNI signature, which takes no
			// parameters and returns an int.
			const string __id = "toValue.()I";

			// Called through the abstract-method path, which dispatches on the object's actual
			// Java class. A constant with its own Java class body therefore still runs its own
			// toValue.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/VerticalAlignment;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment ValueOf (string name)
		{
			// Converted to a Java string local reference, which the finally block frees after the
			// call whatever its outcome.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's enum valueOf matches the declared constant name exactly. For example,
				// ValueOf("CENTER") returns Center, while ValueOf("Center") makes Java throw
				// IllegalArgumentException.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/device/VerticalAlignment;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='VerticalAlignment']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/device/VerticalAlignment;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment[] Values ()
		{
			// values gives every constant in Java declaration order as a new array. GetArray
			// copies that array into a managed VerticalAlignment array and wraps each element.
			return (global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/sdk/common/device/VerticalAlignment;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Device.VerticalAlignment));
		}

	}
}
