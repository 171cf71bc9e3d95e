/*
 * Exposes the Java ISocket interface's ID constant to C# through an Android binding class, with
 * SocketConsts as an obsolete alias whose use fails compilation.
 */
using Android.Runtime;
using Java.Interop;
using System;


namespace Com.Rendatix.Sdk.Common.Socket
{
	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/ISocket", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'Socket' type. This type will be removed in a future release.", error: true)]
	public abstract partial class SocketConsts : global::Com.Rendatix.Sdk.Common.Socket.Socket {
		SocketConsts ()
		{
		}
	}

	[global::Android.Runtime.Register ("com/rendatix/sdk/common/socket/ISocket", DoNotGenerateAcw=true)]
	public abstract partial class Socket : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("ID")]
		public const string? Id = (string?) "ISocket";

		/// <summary>
		/// The internal constructor stops code outside this assembly from deriving from the class.
		/// </summary>
		internal Socket ()
		{
		}
	}
}
