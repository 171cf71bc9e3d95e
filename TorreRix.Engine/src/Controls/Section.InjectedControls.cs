using System.Collections.Generic;

namespace TorreRix.Engine.Controls
{
	public sealed partial class Section
	{
		/// <summary>
		/// Attaches to the screen the controls this section injected into its parent, from the
		/// one at position include on (the earlier ones are already shown), one below the other
		/// from heightInclude under the section's top. The first failure stops and is returned.
		/// </summary>
		private IWorkflowResponse AttachInjectedControls(WorkflowContext workflowContext, int include, int heightInclude)
		{
			List<FlowControl> controls = injectedControls;
			if (controls == null || parentContainer == null)
			{
				return new WorkflowResponse() { Succeeded = true };
			}

			int controlTop = top + heightInclude;
			for (int index = include; index < controls.Count; index++)
			{
				FlowControl control = controls[index];
				IWorkflowResponse response = control.InternalAttach(new AttachParameters(workflowContext)
				{
					ParentSystemDependentControl = parentSystemDependentControl,
					ParentWorkflowControl = parentWorkflowControl,
					Top = controlTop,
					IndexFromParent = parentContainer.Contenu.IndexOf(control)
				});
				if (!response.Succeeded)
				{
					return response;
				}

				controlTop += control.ControlHeightWithMargin;
			}

			return new WorkflowResponse() { Succeeded = true };
		}
	}
}
