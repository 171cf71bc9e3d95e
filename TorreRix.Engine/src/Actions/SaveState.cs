/*
 * Calls State.LoadAndRestoreState with false while the screen's save-state flag is entered. The
 * finally block exits the flag even when that call throws.
 */
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SaveState : ProcessAction, IScreenAction
	{
		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			workflowContext.Screen.EnterSaveStateFlag();
			try
			{
				return State.LoadAndRestoreState(false, workflowContext);
			}
			finally
			{
				workflowContext.Screen.ExitSaveStateFlag();
			}
		}
	}
}
