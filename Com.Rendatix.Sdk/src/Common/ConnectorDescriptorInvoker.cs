/*
 * Stands in for a Java object of the abstract ConnectorDescriptor class, so that C# calls to its
 * abstract members run the Java implementation. Each member builds an id string from the Java
 * method name and its JNI signature, looks it up in the shared static _members table, and invokes
 * it on this object's handle. The returned local reference is then converted to a managed string
 * or peer object. Arguments that are Java peers go over as their handles, with null sent as a zero
 * handle. Each such argument is kept alive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/ConnectorDescriptor", DoNotGenerateAcw=true)]
	internal class ConnectorDescriptorInvoker : global::Com.Rendatix.Sdk.Common.ConnectorDescriptor {

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether to take
		/// ownership of the handle or only borrow it.
		/// </summary>
		public ConnectorDescriptorInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// One table per class, shared by all instances, which caches the class and member lookups
		/// keyed by the id strings used below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/common/ConnectorDescriptor", typeof (ConnectorDescriptorInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type recorded in _members, which is this invoker type.
			get { return _members.ManagedPeerType; }
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getDescriptorIdentifier' and count(parameter)=0]"
		public override unsafe string DescriptorIdentifier {
			[global::Android.Runtime.Register ("getDescriptorIdentifier", "()Ljava/lang/String;", "GetGetDescriptorIdentifierHandler")]
			get {
				// The id is the Java method name followed by its JNI signature. If either changes
				// on the Java side without a matching change here, the lookup fails at run time.
				const string __id = "getDescriptorIdentifier.()Ljava/lang/String;";
				// The virtual invoke makes the Java subclass's override run; the null argument
				// pointer means the method takes no arguments.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef lets the conversion free the local reference once the Java
				// string has been copied into a C# string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='getModelName' and count(parameter)=0]"
		public override unsafe string ModelName {
			[global::Android.Runtime.Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")]
			get {
				const string __id = "getModelName.()Ljava/lang/String;";
				// Same lookup-and-invoke pattern as DescriptorIdentifier, for the model name.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='createConnector' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.device.CountrySpec']]"
		[global::Android.Runtime.Register ("createConnector", "(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;", "GetCreateConnector_Lcom_rendatix_sdk_common_device_CountrySpec_Handler")]
		public override unsafe global::Com.Rendatix.Sdk.Common.IConnector CreateConnector (global::Com.Rendatix.Sdk.Common.Device.CountrySpec? p0)
		{
			const string __id = "createConnector.(Lcom/rendatix/sdk/common/device/CountrySpec;)Lcom/rendatix/sdk/common/IConnector;";
			try {
				// A single argument slot on the stack, so a call allocates nothing on the heap for
				// its arguments.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 goes to Java as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// Wraps the returned reference in a managed IConnector peer and takes ownership of
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Common.IConnector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 reachable until the Java call has finished, so its handle cannot be
				// released by collection mid-call.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/class[@name='ConnectorDescriptor']/method[@name='support' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.ConnectorDescriptor.Function']]"
		[global::Android.Runtime.Register ("support", "(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z", "GetSupport_Lcom_rendatix_sdk_common_ConnectorDescriptor_Function_Handler")]
		public override unsafe bool Support (global::Com.Rendatix.Sdk.Common.ConnectorDescriptor.Function? p0)
		{
			const string __id = "support.(Lcom/rendatix/sdk/common/ConnectorDescriptor$Function;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The JNI boolean result comes back directly as a C# bool, so there is no
				// reference to free.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}
	}
}
