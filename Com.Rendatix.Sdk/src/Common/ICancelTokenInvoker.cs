/*
 * Wraps a Java object that implements the CancelToken interface so C# can read its IsCancelled
 * state. It also supplies the native callback through which Java reaches a C# implementation of
 * the same interface. The constructor checks the handle's type and takes a global reference to its
 * class. The lazily cached method id depends on that reference, and Dispose releases it.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='CancelToken']"
	[Register ("com/rendatix/sdk/common/CancelToken", DoNotGenerateAcw=true)]
	internal class ICancelTokenInvoker : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Common.ICancelToken {

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/CancelToken", typeof (ICancelTokenInvoker));

		/// <summary>
		/// Class of the CancelToken interface, which Validate checks against.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the concrete class of the wrapped object, held from construction
		/// until Dispose.
		/// </summary>
		IntPtr class_ref;

		public static new ICancelToken? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// The new modifier hides the inherited GetObject; the call goes to the generic lookup
			// for ICancelToken.
			return global::Java.Lang.Object.GetObject<ICancelToken> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects an object that does not implement CancelToken before the base class takes
			// the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.rendatix.sdk.common.CancelToken"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes only a non-zero reference and then zeroes it, so a second Dispose does not
			// delete it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICancelTokenInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass lasts only for the current frame, so a
			// global copy is kept and the local one freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback delegate for isCancelled; null until first requested.
		/// </summary>
		static Delegate? cb_isCancelled;
#pragma warning disable 0169
		static Delegate GetIsCancelledHandler ()
		{
			if (cb_isCancelled == null)
				cb_isCancelled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCancelled);
			return cb_isCancelled;
		}

		static bool n_IsCancelled (IntPtr jnienv, IntPtr native__this)
		{
			// Borrowed this reference; the ! only silences the nullable warning.
			global::Com.Rendatix.Sdk.Common.ICancelToken __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.ICancelToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the C# implementation's flag to Java as the boolean result.
			return __this.IsCancelled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method id cached per instance after the first read.
		/// </summary>
		IntPtr id_isCancelled;
		public unsafe bool IsCancelled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='CancelToken']/method[@name='isCancelled' and count(parameter)=0]"
			get {
				// The first read looks the id up against class_ref; later reads reuse it.
				if (id_isCancelled == IntPtr.Zero)
					id_isCancelled = JNIEnv.GetMethodID (class_ref, "isCancelled", "()Z");
				// Asks the Java object every time, so each read reflects its current state.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isCancelled);
			}
		}

	}
}
