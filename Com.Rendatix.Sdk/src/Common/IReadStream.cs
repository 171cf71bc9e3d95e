using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IReadStream']"
	[Register ("com/rendatix/sdk/common/IReadStream", "", "Com.Rendatix.Sdk.Common.IReadStreamInvoker")]
	public interface IReadStream : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable, IUnknown
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IReadStream']/method[@name='length' and count(parameter)=0]"
		[Register ("length", "()I", "GetLengthHandler:Com.Rendatix.Sdk.Common.IReadStreamInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		int Length ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IReadStream']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Com.Rendatix.Sdk.Common.IReadStreamInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		int Read (byte[]? p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IReadStream']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler:Com.Rendatix.Sdk.Common.IReadStreamInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		void Reset ();
	}
}
