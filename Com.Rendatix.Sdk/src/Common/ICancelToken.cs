/*
 * Declares a managed view of a Java interface that has one cancellation flag, read through
 * isCancelled.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='CancelToken']"
	[Register ("com/rendatix/sdk/common/CancelToken", "", "Com.Rendatix.Sdk.Common.ICancelTokenInvoker")]
	public interface ICancelToken : IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='CancelToken']/method[@name='isCancelled' and count(parameter)=0]"
		bool IsCancelled {
			// The handler string names the invoker type that routes this getter to the Java method
			// returning a boolean (Z).
			[Register ("isCancelled", "()Z", "GetIsCancelledHandler:Com.Rendatix.Sdk.Common.ICancelTokenInvoker, TorreRix.Android.BindingLibrary.Rendatix")] get;
		}
	}
}
