using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnObject']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject", DoNotGenerateAcw=true)]
	public partial class AsnObject : global::Java.Lang.Object {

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
		/// Wraps a Java ASN.1 value that already exists; the subclasses (AsnUnsInteger, ...) build theirs.
		/// </summary>
		protected AsnObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObject", typeof (AsnObject));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnObjectId']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId", DoNotGenerateAcw=true)]
	public partial class AsnObjectId : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject {

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AsnObjectId (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnObjectId", typeof (AsnObjectId));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnSequence']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnSequence", DoNotGenerateAcw=true)]
	public partial class AsnSequence : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnObject {

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AsnSequence (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnSequence", typeof (AsnSequence));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/class[@name='AsnPduSequence']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnPduSequence", DoNotGenerateAcw=true)]
	public partial class AsnPduSequence : global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.AsnSequence {

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AsnPduSequence (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/AsnPduSequence", typeof (AsnPduSequence));
	}
}
