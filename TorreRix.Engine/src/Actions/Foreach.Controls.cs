using System;
using TorreRix.Engine.Controls;

namespace TorreRix.Engine.Actions
{
	public partial class Foreach
	{
		/// <summary>
		/// Iterates the source items of a control that repeats its content (a section): for each
		/// item, each control of its Contenu is cloned as a virtual control bound to that item and
		/// handed to cloneHandler. A clone the handler refuses ends the iteration; the count of
		/// items handled so far is returned.
		/// </summary>
		internal static IWorkflowResponse<int> IterateSourceItems(WorkflowContext context, IPagedDataSource foreachContract, object collection, Func<WorkflowContext, FlowControl, bool> cloneHandler)
		{
			IInnerControls container = foreachContract as IInnerControls;
			string screenId = foreachContract is FlowControl owner ? owner.ScreenId : context.GetScreenCode();
			bool refused = false;
			IWorkflowResponse<int> response = IterateSourceItems(context, foreachContract, collection, (viewModel, total) =>
			{
				if (container != null)
				{
					foreach (FlowControl template in container.Contenu)
					{
						if (!cloneHandler(context, template.CloneControl(viewModel, screenId, true)))
						{
							refused = true;
							return new WorkflowResponse() { Succeeded = true, BreakProcess = true };
						}
					}
				}
				return new WorkflowResponse() { Succeeded = true };
			});
			// The break only ends this iteration; the caller gets a plain success with the count.
			return refused ? new WorkflowResponse<int>() { Succeeded = true, Data = response.Data } : response;
		}
	}
}
