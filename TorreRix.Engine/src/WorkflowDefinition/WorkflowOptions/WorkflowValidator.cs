namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    /// <summary>
    /// Checks an option group: the groups it holds are checked in turn (see WorkflowStates).
    /// </summary>
    internal static class WorkflowValidator
    {
        internal static IWorkflowResponse Check(object options, WorkflowContext workflowContext)
        {
            return WorkflowStates.ResolveResponse(options, workflowContext);
        }

        internal static IWorkflowResponse BaseCheck(object options, WorkflowContext workflowContext)
        {
            return WorkflowStates.ResolveResponse(options, workflowContext);
        }
    }
}
