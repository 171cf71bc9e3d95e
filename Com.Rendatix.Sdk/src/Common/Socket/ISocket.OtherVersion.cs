using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common.Socket
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']"
	[Register ("com/rendatix/sdk/common/socket/ISocket", "", "Com.Rendatix.Sdk.Common.Socket.ISocketInvoker")]
	public interface ISocket : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable, IUnknown
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='getConnectionType' and count(parameter)=0]"
		global::Com.Rendatix.Sdk.Common.Socket.SocketConnectionType? ConnectionType {
			// Java returns the nested type ISocket$ConnectionType, and it is surfaced here as
			// SocketConnectionType. The result may be null. The JNI signature above must keep the
			// $ form of the nested class name or the lookup fails. Like every member of this
			// interface, the getter is reached from Java through the handler string, so the
			// invoker type and assembly named there must exist.
			[Register ("getConnectionType", "()Lcom/rendatix/sdk/common/socket/ISocket$ConnectionType;", "GetGetConnectionTypeHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='cancel' and count(parameter)=0]"
		[Register ("cancel", "()V", "GetCancelHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		void Cancel ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='connect' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("connect", "(II)Z", "GetConnect_IIHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		bool Connect (int p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		int Read (byte[]? p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='remainReadBuffer' and count(parameter)=0]"
		[Register ("remainReadBuffer", "()Z", "GetRemainReadBufferHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		bool RemainReadBuffer ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='setSoTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSoTimeout", "(I)V", "GetSetSoTimeout_IHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		void SetSoTimeout (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common.socket']/interface[@name='ISocket']/method[@name='write' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("write", "([BII)V", "GetWrite_arrayBIIHandler:Com.Rendatix.Sdk.Common.Socket.ISocketInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		void Write (byte[]? p0, int p1, int p2);
	}
}
