using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpConstants']"
	// The constants themselves stand in the SnmpConstants class; the interface carries none.
	[Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpConstants", "", "Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpConstantsInvoker")]
	public interface ISnmpConstants : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable
	{
	}
}
