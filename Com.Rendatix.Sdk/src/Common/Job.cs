using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='Job']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/Job", DoNotGenerateAcw=true)]
	public partial class Job : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='Job.JobState']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/common/Job$JobState", DoNotGenerateAcw=true)]
		public sealed partial class JobState : global::Java.Lang.Enum {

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
			internal JobState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/Job$JobState", typeof (JobState));
		}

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
		/// Wraps a Java job that an IConnector submits to the device; Submit answers with its JobState.
		/// </summary>
		protected Job (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/Job", typeof (Job));
	}
}
