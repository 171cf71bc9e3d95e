/*
 * Exposes the outcomes of a print operation as a Java enum reached through JNI. Each static
 * property reads one constant of the Java PrintState class, ValueOf maps a constant's name to that
 * constant, and Values returns every constant. All of these go through the shared _members table,
 * which resolves the Java class and caches field and method IDs keyed by the name-plus-signature
 * string in each __id. Nothing is cached on the managed side, so each property read or method call
 * crosses into the Java runtime. Instances come only from Java, because the constructor is
 * internal and only wraps an existing reference.
 */
using System;
using System.ComponentModel;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket.Print {
	/// <summary>
	/// <para>The enum Print state.</para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/sdk/common/socket/print/PrintState
	/// </java-name>
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/print/PrintState", DoNotGenerateAcw=true)]
	public sealed class PrintState : global::Java.Lang.Enum {

		/// <java-name>
		/// ErrorESConnectionFailure
		/// </java-name>
		[Register ("ErrorESConnectionFailure")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorESConnectionFailure {
			get {
				// The __id is the Java field name, a dot, then the field's JNI type descriptor.
				// _members uses it to find and cache the static field ID, so a misspelled name
				// shows up only at run time.
				const string __id = "ErrorESConnectionFailure.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				// Reads the static field on every access; this getter keeps no wrapper of its own.
				var __ret = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the field read to the wrapper,
				// which releases it, so repeated reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print design failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorESNoDefine
		/// </java-name>
		[Register ("ErrorESNoDefine")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorESNoDefine {
			get {
				// Only the field name differs from the getter above, and it must match the Java
				// constant's name exactly, including case.
				const string __id = "ErrorESNoDefine.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print no sd card failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorESNoSdCard
		/// </java-name>
		[Register ("ErrorESNoSdCard")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorESNoSdCard {
			get {
				const string __id = "ErrorESNoSdCard.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print out of memory failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorESOutOfMemory
		/// </java-name>
		[Register ("ErrorESOutOfMemory")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorESOutOfMemory {
			get {
				const string __id = "ErrorESOutOfMemory.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print over heat failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorESOverHeat
		/// </java-name>
		[Register ("ErrorESOverHeat")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorESOverHeat {
			get {
				const string __id = "ErrorESOverHeat.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print paper empty failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorESPaperEmpty
		/// </java-name>
		[Register ("ErrorESPaperEmpty")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorESPaperEmpty {
			get {
				// Each getter needs its own field name in __id. If a block is copied to add a
				// constant and this name is left unchanged, the getter silently returns the copied
				// constant.
				const string __id = "ErrorESPaperEmpty.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print connection failure failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorGCPConnectionFailure
		/// </java-name>
		[Register ("ErrorGCPConnectionFailure")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorGCPConnectionFailure {
			get {
				// This constant and ErrorPrintConnectionFailure carry the same summary text but
				// are distinct Java constants, so a result equal to one is not equal to the other.
				const string __id = "ErrorGCPConnectionFailure.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print not exist failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorGCPNotExist
		/// </java-name>
		[Register ("ErrorGCPNotExist")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorGCPNotExist {
			get {
				const string __id = "ErrorGCPNotExist.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print offline failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorGCPOffline
		/// </java-name>
		[Register ("ErrorGCPOffline")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorGCPOffline {
			get {
				const string __id = "ErrorGCPOffline.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print print failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrint
		/// </java-name>
		[Register ("ErrorPrint")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrint {
			get {
				const string __id = "ErrorPrint.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print cancel job failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrintCancelJob
		/// </java-name>
		[Register ("ErrorPrintCancelJob")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrintCancelJob {
			get {
				const string __id = "ErrorPrintCancelJob.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print connection failure failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrintConnectionFailure
		/// </java-name>
		[Register ("ErrorPrintConnectionFailure")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrintConnectionFailure {
			get {
				// This is a different constant from ErrorGCPConnectionFailure even though the
				// description is the same. Handle both explicitly if every connection failure
				// should be treated alike.
				const string __id = "ErrorPrintConnectionFailure.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print create pdl failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrintCreatePDLFailure
		/// </java-name>
		[Register ("ErrorPrintCreatePDLFailure")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrintCreatePDLFailure {
			get {
				const string __id = "ErrorPrintCreatePDLFailure.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print invalid argument failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrintInvalidArgument
		/// </java-name>
		[Register ("ErrorPrintInvalidArgument")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrintInvalidArgument {
			get {
				const string __id = "ErrorPrintInvalidArgument.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print no supported parameter failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrintNoSupportedParameter
		/// </java-name>
		[Register ("ErrorPrintNoSupportedParameter")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrintNoSupportedParameter {
			get {
				const string __id = "ErrorPrintNoSupportedParameter.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print no supported protocol failure state.</para>
		/// </summary>
		/// <java-name>
		/// ErrorPrintNoSupportedProtocol
		/// </java-name>
		[Register ("ErrorPrintNoSupportedProtocol")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ErrorPrintNoSupportedProtocol {
			get {
				const string __id = "ErrorPrintNoSupportedProtocol.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Print success state.</para>
		/// </summary>
		/// <java-name>
		/// Success
		/// </java-name>
		[Register ("Success")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState Success {
			get {
				// Success is the only state here whose name does not begin with Error.
				const string __id = "Success.Lcom/rendatix/sdk/common/socket/print/PrintState;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// _members binds this wrapper to the Java class by its internal name and caches the field
		/// and method IDs looked up through each __id. Every member of the class goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/print/PrintState", typeof (PrintState));

		/// <summary>
		/// JNI handle to the Java class itself, resolved through _members; ThresholdClass returns
		/// it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base class this type's member table. It is hidden from the
		/// debugger and from editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and which managed
		/// type this wrapper stands for.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return typeof (PrintState); }
		}

		/// <summary>
		/// Wraps an existing Java reference, taking ownership as transfer says. Because it is
		/// internal, callers get states only from the static properties, ValueOf or Values, and
		/// never by constructing one.
		/// </summary>
		internal PrintState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>
		/// valueOf
		/// </java-name>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/print/PrintState;", "")]
		static public unsafe global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState ValueOf (string name)
		{
				// Creates a Java string from name as a local reference that must be deleted after
				// the call. The finally block deletes it even if valueOf throws.
				IntPtr native_name = JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/print/PrintState;";
			try {
				// A single stack slot holds the string handle, the only argument of the static
				// valueOf(String).
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
			// A Java enum's valueOf returns the constant whose declared name equals name exactly,
			// so ValueOf("Success") gives the same constant as the Success property. An unknown
			// name makes Java throw IllegalArgumentException, which reaches the caller as an
			// exception.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
					JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <java-name>
		/// values
		/// </java-name>
		[Register ("values", "()[Lcom/rendatix/sdk/common/socket/print/PrintState;", "")]
		static public unsafe global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState[] Values ()
		{
			// Calls the static values(), which lists the constants in declaration order.
			// JNIEnv.GetArray turns the returned Java array into a PrintState array and takes over
			// its local reference.
			const string __id = "values.()[Lcom/rendatix/sdk/common/socket/print/PrintState;";
			return (PrintState[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Print.PrintState));
		}

	}
}
