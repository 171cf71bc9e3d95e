/*
 * Exposes a Java enum of scan outcomes to .NET as 31 static properties: 29 whose names start with
 * Error, plus InProcessing and Success. Each property reads its constant from the Java class
 * through JNI every time it is accessed. All lookups go through the shared static _members table,
 * which resolves the Java class and caches field and method IDs by the name-and-signature strings
 * passed to it. ValueOf and Values call the enum's static Java methods for lookup by name and for
 * enumeration. Only the runtime makes instances, from existing Java references, because the sole
 * constructor is internal and takes a handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common.Socket.Scan {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']"
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/sdk/common/socket/scan/ScanState", DoNotGenerateAcw=true)]
	public sealed partial class ScanState : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanADFCoverOpen']"
		[Register ("ErrorScanADFCoverOpen")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanADFCoverOpen {
			// The key passed to GetObjectValue is the Java field name, a dot, and the field's JNI
			// type descriptor. If either part stops matching the Java class, the failure shows up
			// when this getter first runs, not at build time.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanADFCoverOpen.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanApplicationHostError']"
		[Register ("ErrorScanApplicationHostError")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanApplicationHostError {
			// Each read crosses into Java to fetch the static field, since nothing is cached on
			// the managed side. Code that tests a state repeatedly, such as inside a progress
			// loop, can read it once into a local.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanApplicationHostError.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanCancelAcknowledged']"
		[Register ("ErrorScanCancelAcknowledged")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanCancelAcknowledged {
			// TransferLocalRef hands the local reference returned by the field read over to
			// GetObject, which releases it after wrapping. No JNI local reference is left behind
			// by a read.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanCancelAcknowledged.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanCardInsertDuringADFScanning']"
		[Register ("ErrorScanCardInsertDuringADFScanning")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanCardInsertDuringADFScanning {
			// A zero handle would make GetObject yield null despite the non-nullable return type.
			// Java sets enum constants when its class initializes, so a zero handle does not
			// happen for a constant that exists.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanCardInsertDuringADFScanning.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanCardTrayClose']"
		[Register ("ErrorScanCardTrayClose")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanCardTrayClose {
			// The Register attribute ties this property to the Java field of the same name, and
			// the string inside the getter must keep naming that field too. Renaming one without
			// the other breaks the lookup.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanCardTrayClose.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanCardTrayOpen']"
		[Register ("ErrorScanCardTrayOpen")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanCardTrayOpen {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanCardTrayOpen.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanConnectionFailure']"
		[Register ("ErrorScanConnectionFailure")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanConnectionFailure {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanConnectionFailure.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanCoverOpen']"
		[Register ("ErrorScanCoverOpen")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanCoverOpen {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanCoverOpen.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanDeviceMemoryFull']"
		[Register ("ErrorScanDeviceMemoryFull")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanDeviceMemoryFull {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanDeviceMemoryFull.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanDeviceNotFound']"
		[Register ("ErrorScanDeviceNotFound")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanDeviceNotFound {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanDeviceNotFound.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanDocumentJam']"
		[Register ("ErrorScanDocumentJam")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanDocumentJam {
			// The properties here are ordered alphabetically by name, which says nothing about
			// each constant's ordinal. Values returns the constants in Java's own declaration
			// order.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanDocumentJam.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanDuplexSizeTooLarge']"
		[Register ("ErrorScanDuplexSizeTooLarge")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanDuplexSizeTooLarge {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanDuplexSizeTooLarge.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanFBCoverOpen']"
		[Register ("ErrorScanFBCoverOpen")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanFBCoverOpen {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanFBCoverOpen.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanInvalidADFBusinessCardScanRequest']"
		[Register ("ErrorScanInvalidADFBusinessCardScanRequest")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanInvalidADFBusinessCardScanRequest {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanInvalidADFBusinessCardScanRequest.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanInvalidArgument']"
		[Register ("ErrorScanInvalidArgument")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanInvalidArgument {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanInvalidArgument.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanInvalidAutoScanDuplexRequest']"
		[Register ("ErrorScanInvalidAutoScanDuplexRequest")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanInvalidAutoScanDuplexRequest {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanInvalidAutoScanDuplexRequest.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanInvalidCommand']"
		[Register ("ErrorScanInvalidCommand")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanInvalidCommand {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanInvalidCommand.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanJamInCardSlot']"
		[Register ("ErrorScanJamInCardSlot")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanJamInCardSlot {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanJamInCardSlot.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanMultiFeed']"
		[Register ("ErrorScanMultiFeed")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanMultiFeed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanMultiFeed.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanNoCardInCardSlot']"
		[Register ("ErrorScanNoCardInCardSlot")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanNoCardInCardSlot {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanNoCardInCardSlot.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanNoPaper']"
		[Register ("ErrorScanNoPaper")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanNoPaper {
			// A Java enum constant's name is the same string as its field name, so
			// ValueOf("ErrorScanNoPaper") resolves in Java to the same constant this getter reads.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanNoPaper.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanNoSupportedProtocol']"
		[Register ("ErrorScanNoSupportedProtocol")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanNoSupportedProtocol {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanNoSupportedProtocol.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanScannerBusy']"
		[Register ("ErrorScanScannerBusy")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanScannerBusy {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanScannerBusy.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanSecureLock']"
		[Register ("ErrorScanSecureLock")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanSecureLock {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanSecureLock.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanSensorErr']"
		[Register ("ErrorScanSensorErr")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanSensorErr {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanSensorErr.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanStopKeyPressed']"
		[Register ("ErrorScanStopKeyPressed")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanStopKeyPressed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanStopKeyPressed.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanTopCoverOpenBeforeCardSlotScanning']"
		[Register ("ErrorScanTopCoverOpenBeforeCardSlotScanning")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanTopCoverOpenBeforeCardSlotScanning {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanTopCoverOpenBeforeCardSlotScanning.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanTopCoverOpenDuringCardSlotScanning']"
		[Register ("ErrorScanTopCoverOpenDuringCardSlotScanning")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanTopCoverOpenDuringCardSlotScanning {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanTopCoverOpenDuringCardSlotScanning.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='ErrorScanUnknown']"
		[Register ("ErrorScanUnknown")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ErrorScanUnknown {
			// Like the other 30 properties, this one has a getter and no setter, so .NET code
			// cannot add or replace states; the set of constants is fixed by the Java class.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("ErrorScanUnknown.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='InProcessing']"
		[Register ("InProcessing")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState InProcessing {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("InProcessing.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/field[@name='Success']"
		[Register ("Success")]
		public static global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState Success {
			// Success is the only property whose name marks a successful result, and InProcessing
			// is the only other one without the Error prefix.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (_members.StaticFields.GetObjectValue ("Success.Lcom/rendatix/sdk/common/socket/scan/ScanState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw JNI class handle for the Java enum, taken from _members. The new modifier hides the
		/// base class's class_ref, so code in this type that asks for the class handle gets the
		/// enum's class rather than the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points the Java.Interop machinery at this type's member table, so instance calls on a
		/// ScanState resolve their IDs against the enum class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's actual type with ThresholdType and ThresholdClass to
		/// choose between virtual and non-virtual JNI calls. The class is sealed, so no managed
		/// subclass can change that choice.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime builds instances by wrapping a Java reference it already holds. The transfer
		/// argument says whether the wrapper takes over that reference or leaves it with the
		/// caller.
		/// </summary>
		internal ScanState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static and readonly, so the JNI class lookup and the ID cache are set up once, when the
		/// type is initialized. Every getter, ValueOf and Values share it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/common/socket/scan/ScanState", typeof (ScanState));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState ValueOf (string name)
		{
			// Turns the managed string into a JNI local string reference. The finally block
			// deletes that reference whether or not the Java call throws, so repeated lookups
			// don't fill the local reference table.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// stackalloc keeps the one-element argument array on the stack, which is why the
				// method is marked unsafe; the call needs no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's static valueOf matches the exact constant name. ValueOf("Success") yields
				// the same constant as the Success property, while a misspelled or differently
				// cased name makes Java throw IllegalArgumentException, which reaches .NET as a
				// Java exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/common/socket/scan/ScanState;", __args);
				// GetObject takes ownership of the returned local reference and releases it once
				// the managed wrapper exists.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.scan']/class[@name='ScanState']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/rendatix/sdk/common/socket/scan/ScanState;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState[] Values ()
		{
			// The id is the method name plus its JNI signature: no parameters, and an array of
			// ScanState as the result. _members uses it both to find the method ID and to cache
			// it.
			const string __id = "values.()[Lcom/rendatix/sdk/common/socket/scan/ScanState;";
			// Null stands for an empty argument list, which matches the empty parameter list in
			// the signature.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// JNIEnv.GetArray builds a ScanState[] from the Java array, and TransferLocalRef
			// releases the array's local reference afterwards. The element order is Java's
			// declaration order, not the order of the properties above.
			return (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Common.Socket.Scan.ScanState));
		}

	}
}
