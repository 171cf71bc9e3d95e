using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Usb {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.usb']/class[@name='BrUsbDevice']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/usb/BrUsbDevice", DoNotGenerateAcw=true)]
	public partial class BrUsbDevice : global::Java.Lang.Object {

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

		/// <summary>
		/// Wraps the SDK's Java view of a USB device; UsbControllerManager maps it to the Android UsbDevice.
		/// </summary>
		protected BrUsbDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/usb/BrUsbDevice", typeof (BrUsbDevice));
	}
}
