/*
 * Wraps a Java USB controller manager and its nested controller types. The static GetUsbController
 * asks Java for a UsbController instance. Through that controller, callers list attached
 * BrUsbDevice entries, map one of them to the platform UsbDevice, and start or stop control.
 * UsbDeviceConnector is bound to its Java class but exposes nothing beyond the wrapping plumbing.
 * Each class uses its own JniPeerMembers table, and every virtual controller method has an n_
 * callback so a managed subclass can receive calls made from Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Usb {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbControllerManager']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/usb/UsbControllerManager", DoNotGenerateAcw=true)]
	public class UsbControllerManager : global::Java.Lang.Object {
		/// <summary>
		/// Table for the outer Java class only. Each nested type declares its own _members, which
		/// hides this one inside that type's body.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/UsbControllerManager", typeof (UsbControllerManager));

		/// <summary>
		/// JNI handle of the outer Java class, held by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets invoke helpers tell this declaring class apart from managed subclasses when
		/// choosing between virtual and nonvirtual calls.
		/// </summary>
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
		/// Wraps an existing Java object; transfer says whether the wrapper takes over the
		/// reference.
		/// </summary>
		protected UsbControllerManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbControllerManager']/constructor[@name='UsbControllerManager' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe UsbControllerManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A nonzero handle means the Java object already exists and is being bound to this
			// instance, so creation is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The no-argument constructor takes a null argument array. The runtime type lets a
			// managed subclass get its own Java class, and SetHandle takes the local reference
			// before FinishCreateInstance.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbControllerManager.UsbController']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/usb/UsbControllerManager$UsbController", DoNotGenerateAcw=true)]
		public class UsbController : global::Java.Lang.Object {
			/// <summary>
			/// The JNI name uses $ for the nested Java class. The methods below use this table,
			/// while GetUsbController at the end of the outer class uses the outer one.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/UsbControllerManager$UsbController", typeof (global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController));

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
			/// This is the only constructor, so managed code obtains UsbController instances from
			/// GetUsbController or from Java rather than by constructing one.
			/// </summary>
			protected UsbController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='UsbControllerManager.UsbController.UsbDeviceConnector']"
			[global::Android.Runtime.Register ("com/rendatix/sdk/usb/UsbControllerManager$UsbController$UsbDeviceConnector", DoNotGenerateAcw=true)]
			public class UsbDeviceConnector : global::Java.Lang.Object {
				/// <summary>
				/// Only peer plumbing is bound for this nested class, so instances appear only by
				/// wrapping an existing Java object.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/UsbControllerManager$UsbController$UsbDeviceConnector", typeof (global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController.UsbDeviceConnector));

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
				/// Wraps an existing Java UsbDeviceConnector; transfer sets ownership of the
				/// reference.
				/// </summary>
				protected UsbDeviceConnector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}
			}

			/// <summary>
			/// Cached callback delegate for findDevices, created on first request.
			/// </summary>
			static Delegate? cb_findDevices;
#pragma warning disable 0169
			static Delegate GetFindDevicesHandler ()
			{
				if (cb_findDevices is null)
					cb_findDevices = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FindDevices);
				return cb_findDevices;
			}
#pragma warning restore 0169

			/// <summary>
			/// Runs when Java calls findDevices on an object with a managed override. The managed
			/// list returned by the override is converted to a Java list handle and returned as a
			/// local reference.
			/// </summary>
			static IntPtr n_FindDevices (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JavaList<global::Com.Rendatix.Sdk.Usb.BrUsbDevice>.ToLocalJniHandle (__this.FindDevices ());
			}

			[Register ("findDevices", "()Ljava/util/List;", "GetFindDevicesHandler")]
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Rendatix.Sdk.Usb.BrUsbDevice>? FindDevices ()
			{
				const string __id = "findDevices.()Ljava/util/List;";
			
				// The Java List comes back as a local reference. JavaList wraps it as an IList of
				// BrUsbDevice and takes over that reference.
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaList<global::Com.Rendatix.Sdk.Usb.BrUsbDevice>.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_getDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_;
#pragma warning disable 0169
			static Delegate GetGetDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_Handler ()
			{
				if (cb_getDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_ is null)
					cb_getDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_);
				return cb_getDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_;
			}
#pragma warning restore 0169

			/// <summary>
			/// Java callback for getDevice. Both handles are borrowed with DoNotTransfer, and the
			/// managed UsbDevice result goes back as a new local reference.
			/// </summary>
			static IntPtr n_GetDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_brUsbDevice)
			{
				global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Rendatix.Sdk.Usb.BrUsbDevice? brUsbDevice	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.BrUsbDevice> (native_brUsbDevice, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetDevice (brUsbDevice));
			}

			[Register ("getDevice", "(Lcom/rendatix/sdk/usb/BrUsbDevice;)Landroid/hardware/usb/UsbDevice;", "GetGetDevice_Lcom_rendatix_sdk_usb_BrUsbDevice_Handler")]
			public virtual unsafe global::Android.Hardware.Usb.UsbDevice? GetDevice (global::Com.Rendatix.Sdk.Usb.BrUsbDevice? brUsbDevice)
			{
				const string __id = "getDevice.(Lcom/rendatix/sdk/usb/BrUsbDevice;)Landroid/hardware/usb/UsbDevice;";
				try {
					JniArgumentValue* __jniArgv = stackalloc JniArgumentValue [1];
					// A null brUsbDevice is sent to Java as a null reference.
					__jniArgv [0] = new JniArgumentValue (brUsbDevice == null ? IntPtr.Zero : ((global::Java.Lang.Object) brUsbDevice).Handle);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __jniArgv);
					// Wraps the returned android.hardware.usb.UsbDevice as a managed peer that
					// owns the local reference.
					return global::Java.Lang.Object.GetObject<global::Android.Hardware.Usb.UsbDevice> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps brUsbDevice and its Java reference alive until the Java call has
					// returned.
					global::System.GC.KeepAlive (brUsbDevice);
				}
			}

			static Delegate? cb_startControl;
#pragma warning disable 0169
			static Delegate GetStartControlHandler ()
			{
				if (cb_startControl is null)
					cb_startControl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartControl);
				return cb_startControl;
			}
#pragma warning restore 0169

			/// <summary>
			/// Java callback for startControl; it finds the managed peer and runs its StartControl,
			/// which may be a subclass override.
			/// </summary>
			static void n_StartControl (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.StartControl ();
			}

			[Register ("startControl", "()V", "GetStartControlHandler")]
			public virtual unsafe void StartControl ()
			{
				const string __id = "startControl.()V";
			
				// A void call with no arguments. As elsewhere, the threshold members decide
				// whether it dispatches virtually or goes straight to this Java class.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			static Delegate? cb_stopControl;
#pragma warning disable 0169
			static Delegate GetStopControlHandler ()
			{
				if (cb_stopControl is null)
					cb_stopControl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopControl);
				return cb_stopControl;
			}
#pragma warning restore 0169

			/// <summary>
			/// Java callback for stopControl, mirroring n_StartControl.
			/// </summary>
			static void n_StopControl (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController __this	= global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.StopControl ();
			}

			[Register ("stopControl", "()V", "GetStopControlHandler")]
			public virtual unsafe void StopControl ()
			{
				const string __id = "stopControl.()V";
			
				// A void call with no arguments, dispatched like StartControl.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}
		}

		/// <summary>
		/// This is a static method with an empty connector string, so there is no n_ callback and
		/// Java cannot route the call into managed code. The lookup uses the outer class's table.
		/// </summary>
		[global::Android.Runtime.Register ("getUsbController", "()Lcom/rendatix/sdk/usb/UsbControllerManager$UsbController;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController? GetUsbController ()
		{
			const string __id = "getUsbController.()Lcom/rendatix/sdk/usb/UsbControllerManager$UsbController;";
			// There are no arguments. The returned local reference is taken over by the wrapper
			// that GetObject returns.
			JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Usb.UsbControllerManager.UsbController> (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
