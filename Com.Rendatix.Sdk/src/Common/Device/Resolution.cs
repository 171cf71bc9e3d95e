/*
 * Wraps a serializable Java object that holds an integer width and height. The two properties read
 * and write the Java instance fields through JNI, and the public constructor creates a new Java
 * object from two ints. The handle-wrapping constructor is protected, so subclasses can use it.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Resolution']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/Resolution", DoNotGenerateAcw=true)]
	public partial class Resolution : global::Java.Lang.Object, global::Java.IO.ISerializable {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Resolution']/field[@name='height']"
		[Register ("height")]
		public int Height {
			get {
				return _members.InstanceFields.GetInt32Value ("height.I", this);
			}
			set {
				// Height and Width are set by separate calls with nothing here linking them. Zero
				// or negative values are passed through unchanged.
				_members.InstanceFields.SetValue ("height.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Resolution']/field[@name='width']"
		[Register ("width")]
		public int Width {
			get {
				return _members.InstanceFields.GetInt32Value ("width.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("width.I", this, value);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Binds this wrapper to the Java class by name. Every field key and the constructor
		/// signature below are resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/Resolution", typeof (Resolution));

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
		/// Wraps an existing Java Resolution, for example one returned from Java. Subclasses can
		/// also use it.
		/// </summary>
		protected Resolution (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.device']/class[@name='Resolution']/constructor[@name='Resolution' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register (".ctor", "(II)V", "")]
		public unsafe Resolution (int w, int h) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. It is already set only when the Java side
			// created this object first and is activating its managed peer, and in that case a
			// second Java object must not be made.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// The order must match the (II)V signature. For example, new Resolution(1200, 800)
			// puts 1200 in the first slot as w and 800 in the second slot as h.
			__args [0] = new JniArgumentValue (w);
			__args [1] = new JniArgumentValue (h);
			// Passes GetType() so that, for a managed subclass, the matching Java type is created
			// rather than the base Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", this.GetType (), __args);
			// The handle is attached before the Java constructor runs. Callbacks that the
			// constructor makes into overridden members therefore find this managed object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the (II)V Java constructor with the same two arguments.
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}

	}
}
