/*
 * Describes a serializable Java connector that also inherits the queryInterface lookup from
 * IUnknown. Callers can read its identifier and device, check it with Validate, and hand a Job to
 * Submit, which returns that job's JobState. Each call reaches Java through the invoker type named
 * in its Register attribute.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']"
	[Register ("com/rendatix/sdk/common/IConnector", "", "Com.Rendatix.Sdk.Common.IConnectorInvoker")]
	public interface IConnector : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable, global::Java.IO.ISerializable, IUnknown
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/method[@name='getConnectorIdentifier' and count(parameter)=0]"
		global::Java.Lang.Object? ConnectorIdentifier {
			// The identifier is typed as a plain Java object, so callers must cast it to whatever
			// type the implementation returns, and it may be null.
			[Register ("getConnectorIdentifier", "()Ljava/lang/Object;", "GetGetConnectorIdentifierHandler:Com.Rendatix.Sdk.Common.IConnectorInvoker, TorreRix.Android.BindingLibrary.Rendatix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/method[@name='getDevice' and count(parameter)=0]"
		global::Com.Rendatix.Sdk.Common.Device.Device? Device {
			// Maps to getDevice; the nullable type means a connector may return no device.
			[Register ("getDevice", "()Lcom/rendatix/sdk/common/device/Device;", "GetGetDeviceHandler:Com.Rendatix.Sdk.Common.IConnectorInvoker, TorreRix.Android.BindingLibrary.Rendatix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/method[@name='submit' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.Job']]"
		[Register ("submit", "(Lcom/rendatix/sdk/common/Job;)Lcom/rendatix/sdk/common/Job$JobState;", "GetSubmit_Lcom_rendatix_sdk_common_Job_Handler:Com.Rendatix.Sdk.Common.IConnectorInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		global::Com.Rendatix.Sdk.Common.Job.JobState Submit (global::Com.Rendatix.Sdk.Common.Job p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/method[@name='validate' and count(parameter)=0]"
		[Register ("validate", "()Z", "GetValidateHandler:Com.Rendatix.Sdk.Common.IConnectorInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		bool Validate ();
	}
}
