/*
 * Lets .NET code receive scanned images by subclassing a Java abstract callback. A managed
 * subclass overrides OnScanImageRead; the runtime gets a native delegate from the handler method,
 * and Java calls n_OnScanImageRead, which finds the managed object and runs the override. When
 * Java instead hands .NET a callback object of its own, ScanCommandCallbackInvoker wraps it and
 * forwards OnScanImageRead, OnNotifyProcessAlive and OnUpdateProcessProgress back into Java. Both
 * classes register the same Java class name but keep separate member tables.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCallback']"
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback", DoNotGenerateAcw=true)]
	public abstract partial class ScanCommandCallback : global::Com.Rendatix.Sdk.Common.Socket.Scan.Callback, global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage.IScanImageListener {

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ScanCommandCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback", typeof (ScanCommandCallback));

		/// <summary>
		/// Holds the native-callable delegate so it is built once and reused. This static reference
		/// also keeps the delegate from being collected while Java holds a pointer to it.
		/// </summary>
		static Delegate cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_;
#pragma warning disable 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCallback']/method[@name='onScanImageRead' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.scan.ScanImage']]"
		[Register ("onScanImageRead", "(Lcom/rendatix/sdk/common/socket/scan/ScanImage;)V", "GetOnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_Handler")]
		public abstract void OnScanImageRead (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage? p0);
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCallback']/constructor[@name='ScanCommandCallback' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ScanCommandCallback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means Java already created this object and is only attaching its
			// managed peer, so a second Java instance must not be made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type makes Java instantiate the class that belongs to the
			// managed subclass, so Java calls reach its overrides. SetHandle must run before
			// FinishCreateInstance, which runs the Java ()V constructor on that handle.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate GetOnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_Handler ()
		{
			if (cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ == null)
				cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_);
			return cb_onScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_;
		}

		static void n_OnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because Java keeps ownership of both references for the whole
			// call. The ! only silences nullable analysis: p0 is null when Java passes null, which
			// matches the nullable parameter.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.Scancommand.ScanCommandCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnScanImageRead (p0);
		}

	}

	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback", DoNotGenerateAcw=true)]
	internal partial class ScanCommandCallbackInvoker : ScanCommandCallback {

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This table is keyed to the invoker type, so the invoker's ThresholdType differs from
		/// that of any user subclass and its calls go into Java virtually.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/scancommand/ScanCommandCallback", typeof (ScanCommandCallbackInvoker));

		public ScanCommandCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCallback']/method[@name='onScanImageRead' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.scan.ScanImage']]"
		[Register ("onScanImageRead", "(Lcom/rendatix/sdk/common/socket/scan/ScanImage;)V", "GetOnScanImageRead_Lcom_rendatix_sdk_common_socket_scan_ScanImage_Handler")]
		public override unsafe void OnScanImageRead (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanImage? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onScanImageRead.(Lcom/rendatix/sdk/common/socket/scan/ScanImage;)V", this, __args);
			} finally {
				// GC.KeepAlive keeps p0 reachable until the JNI call returns, so its finalizer
				// cannot release the handle in __args while Java is still using it.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCallback']/method[@name='onNotifyProcessAlive' and count(parameter)=0]"
		[Register ("onNotifyProcessAlive", "()V", "GetOnNotifyProcessAliveHandler")]
		public override unsafe void OnNotifyProcessAlive ()
		{
			const string __id = "onNotifyProcessAlive.()V";

				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan.scancommand']/class[@name='ScanCommandCallback']/method[@name='onUpdateProcessProgress' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onUpdateProcessProgress", "(I)V", "GetOnUpdateProcessProgress_IHandler")]
		public override unsafe void OnUpdateProcessProgress (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The int crosses by value, so unlike OnScanImageRead there is no object to keep alive
			// and no try/finally is needed.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onUpdateProcessProgress.(I)V", this, __args);
		}

	}
}
