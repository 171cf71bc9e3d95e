using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='PduException']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/PduException", DoNotGenerateAcw=true)]
	public partial class PduException : global::Java.Lang.Exception {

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
		/// Base of DecodingException and EncodingException: a PDU that could not be read or written.
		/// </summary>
		protected PduException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/PduException", typeof (PduException));
	}
}
