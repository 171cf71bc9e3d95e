using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocketConnector']"
	[Register ("com/rendatix/sdk/common/socket/ISocketConnector", "", "Com.Rendatix.Sdk.Common.Socket.ISocketConnectorInvoker")]
	public interface ISocketConnector : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable, global::Java.IO.ISerializable, global::Com.Rendatix.Sdk.Common.IConnector, IUnknown
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocketConnector']/method[@name='createConnectionSocket' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.common.socket.SocketClient']]"
		[Register ("createConnectionSocket", "(Lcom/rendatix/sdk/common/socket/SocketClient;)Lcom/rendatix/sdk/common/socket/ISocket;", "GetCreateConnectionSocket_Lcom_rendatix_sdk_common_socket_SocketClient_Handler:Com.Rendatix.Sdk.Common.Socket.ISocketConnectorInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		global::Com.Rendatix.Sdk.Common.Socket.ISocket? CreateConnectionSocket (global::Com.Rendatix.Sdk.Common.Socket.SocketClient? p0);
	}
}
