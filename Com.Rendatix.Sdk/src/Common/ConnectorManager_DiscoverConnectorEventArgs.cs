/*
 * Carries the descriptor, which may be null, from a Java onDiscover callback to C# handlers of the
 * discovery event.
 */
using System;
using Android.Runtime;

namespace Com.Rendatix.Sdk.Common {

	public partial class ConnectorManager
	{
		public class DiscoverConnectorEventArgs : global::System.EventArgs
		{
			private readonly ConnectorDescriptor? p0;

			public DiscoverConnectorEventArgs (ConnectorDescriptor? p0)
			{
				this.p0 = p0;
			}

			public ConnectorDescriptor? P0 { get { return p0; } }
		}
	}
}
