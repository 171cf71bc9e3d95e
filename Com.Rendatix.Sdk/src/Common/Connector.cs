/*
 * Exposes the Java interface's string constant ID to C# as the constant Id, on an abstract class
 * that code outside this assembly can neither construct nor derive from. A second class extends it
 * only to keep an older name, and any use of it is a compile error.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']"
	[Register ("com/rendatix/sdk/common/IConnector", DoNotGenerateAcw=true)]
	public abstract class Connector : global::Java.Lang.Object, global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']/field[@name='ID' and @type='java.lang.String']"
		[Register ("ID")]
		public const string Id = (string) "IConnector";

		/// <summary>
		/// The internal constructor keeps construction and derivation inside this assembly, so the
		/// class works only as a holder for Id.
		/// </summary>
		internal Connector ()
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.rendatix.sdk.common']/interface[@name='IConnector']"
	[Obsolete ("Use the 'Connector' type. This type will be removed in a future release.", true)]
	[Register ("com/rendatix/sdk/common/IConnector", DoNotGenerateAcw=true)]
	public abstract class ConnectorConsts : global::Com.Rendatix.Sdk.Common.Connector {

		/// <summary>
		/// The private constructor blocks construction and derivation, and the error-level Obsolete
		/// flag rejects any reference to the type.
		/// </summary>
		private ConnectorConsts ()
		{
		}
	}
}
