using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IUnknown']"
	[Register ("com/rendatix/sdk/common/IUnknown", "", "Com.Rendatix.Sdk.Common.IUnknownInvoker")]
	public interface IUnknown : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IUnknown']/method[@name='queryInterface' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("queryInterface", "(Ljava/lang/String;)Lcom/rendatix/sdk/common/IUnknown;", "GetQueryInterface_Ljava_lang_String_Handler:Com.Rendatix.Sdk.Common.IUnknownInvoker, TorreRix.Android.BindingLibrary.Rendatix")]
		global::Com.Rendatix.Sdk.Common.IUnknown? QueryInterface (string? p0);
	}
}
