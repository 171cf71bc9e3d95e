using TorreRix.Engine;

internal sealed partial class FlowControlState
{
    /// <summary>
    /// The context the suspended process ran in.
    /// </summary>
    internal WorkflowContext GetWorkflowContext() => context;

    /// <summary>
    /// A context of its own to resume the suspended process in.
    /// </summary>
    internal WorkflowContext UnlockAndClone()
    {
        return new WorkflowContext(context);
    }
}
