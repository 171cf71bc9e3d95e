using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Device.Printer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.device.printer']/class[@name='PrinterPDL']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/device/printer/PrinterPDL", DoNotGenerateAcw=true)]
	public sealed partial class PrinterPDL : global::Java.Lang.Enum {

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
		/// Wraps a Java constant of this enum; instances come only from Java.
		/// </summary>
		internal PrinterPDL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/device/printer/PrinterPDL", typeof (PrinterPDL));
	}
}
