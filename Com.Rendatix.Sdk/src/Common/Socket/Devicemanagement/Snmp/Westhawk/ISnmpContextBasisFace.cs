/*
 * Declares the base SNMP context contract that ISnmpContextFace extends. A context holds PDUs
 * added with AddPdu and removed by an int with RemovePdu, reports its SNMP version, and turns
 * values into a byte packet with EncodePacket. The Java byte parameter of EncodePacket appears as
 * sbyte because Java bytes are signed. The marshal delegate _JniMarshal_PPBIIIL_L has the matching
 * shape: an sbyte, three ints and one object reference. Each member maps to a Java method through
 * its Register attribute and invoker handler.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']"
	[Register ("com/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/SnmpContextBasisFace", "", "Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFaceInvoker")]
	public interface ISnmpContextBasisFace : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/method[@name='addPdu' and count(parameter)=1]"
		[Register ("addPdu", "(Lcom/rendatix/sdk/common/socket/devicemanagement/snmp/westhawk/Pdu;)Z", "GetAddPdu_Lcom_rendatix_sdk_common_socket_devicemanagement_snmp_westhawk_Pdu_Handler:Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFaceInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		bool AddPdu (global::Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.Pdu? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/method[@name='getVersion' and count(parameter)=0]"
		int Version {
			// Only a getter is bound, so the version cannot be set through this interface. The
			// value is the Java int from getVersion, with no range check here.
			[Register ("getVersion", "()I", "GetGetVersionHandler:Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFaceInvoker, TorreRix.Android.BindingLibrary.Rendatix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/method[@name='encodePacket' and count(parameter)=5]"
		[Register ("encodePacket", "(BIIILjava/util/Enumeration;)[B", "GetEncodePacket_BIIILjava_util_Enumeration_Handler:Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFaceInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		byte[]? EncodePacket (sbyte p0, int p1, int p2, int p3, global::Java.Util.IEnumeration? p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket.devicemanagement.snmp.westhawk']/interface[@name='SnmpContextBasisFace']/method[@name='removePdu' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("removePdu", "(I)Z", "GetRemovePdu_IHandler:Com.Rendatix.Sdk.Common.Socket.Devicemanagement.Snmp.Westhawk.ISnmpContextBasisFaceInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		bool RemovePdu (int p0);
	}
}
