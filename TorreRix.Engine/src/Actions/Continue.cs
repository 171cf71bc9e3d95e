/*
 * Resumes the workflow: RunCore passes a null response and the context to
 * WorkflowStates.ResolveResponse and returns its result.
 */
namespace TorreRix.Engine.Actions
{
	using TorreRix.Engine.Core.Messages;
	using TorreRix.Engine.Core.Interfaces;
	using System.Xml.Serialization;
	
	[XmlRoot("Continue", Namespace="", IsNullable=false)]
	public sealed class Continue : ProcessAction, IActionLogger
	{
		#region Methods
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			return WorkflowStates.ResolveResponse(null, context);
		}
		#endregion // Methods
	}
}
