/*
 * Suspends the workflow. It wraps the current variable bag in a SuspendState and resolves the
 * "SuspendChildren" response. If a SuspendState is already current, it just returns success.
 */
namespace TorreRix.Engine.Actions
{
    using System.Xml.Serialization;
    using Core.Interfaces;

    /// <summary>
    /// Suspends the workflow.
    /// </summary>
    [XmlRoot("Suspend", Namespace = "", IsNullable = false)]
    public sealed partial class Suspend : ProcessAction, IScreenAction, IAuthenticationAction
    {

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Finding a SuspendState already current means this action was reached again.
            // Returning success avoids stacking a second SuspendState and running SuspendChildren
            // again.
            if (context.GetVariableBag().GetCurrentState() is SuspendState)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            context.SetVariableBag(new SuspendState(context.GetVariableBag()));

            return WorkflowStates.ResolveResponse("SuspendChildren", context);
        }
    }
}
