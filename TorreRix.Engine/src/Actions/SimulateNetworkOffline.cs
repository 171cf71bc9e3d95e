using TorreRix.Engine.Api.Robot;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Internals.Communications;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
	/// <summary>
	/// This action set the workflow state at network error, no matter if the connection actually succeded.
	/// </summary>
	[XmlRoot("SimulateNetworkOffline", Namespace = "", IsNullable = false)]
	public sealed class SimulateNetworkOffline : ProcessAction, IScreenAction
	{
		/// <summary>
		/// Always fails as a network error whatever the real connection state, so flows can
		/// exercise their offline handling.
		/// </summary>
		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			return new WorkflowResponse { IsNetworkError = true, Succeeded = false };
		}
	}
}
