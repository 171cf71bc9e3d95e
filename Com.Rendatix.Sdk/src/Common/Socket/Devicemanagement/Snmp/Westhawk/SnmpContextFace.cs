/*
 * Extends the base SNMP context with a community string that can be both read and written.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextFace']"
	[Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextFace", "", "Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextFaceInvoker")]
	public interface ISnmpContextFace : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable, ISnmpContextBasisFace
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextFace']/method[@name='getCommunity' and count(parameter)=0]"
		string? Community {
			// Maps to getCommunity; the property is a nullable string, so it may return null.
			[Register ("getCommunity", "()Ljava/lang/String;", "GetGetCommunityHandler:Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextFaceInvoker, TorreRix.Android.BindingLibrary.Rendatix")] get;
			// Maps to setCommunity; each accessor has its own Register attribute because Java
			// exposes the getter and setter as two methods.
			[Register ("setCommunity", "(Ljava/lang/String;)V", "GetSetCommunity_Ljava_lang_String_Handler:Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextFaceInvoker, TorreRix.Android.BindingLibrary.Rendatix")] set;
		}
	}
}
