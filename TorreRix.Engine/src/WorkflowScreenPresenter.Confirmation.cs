internal sealed partial class WorkflowScreenPresenter
{
    private readonly TorreRix.Engine.WorkflowScreen screen;

    private readonly TorreRix.Engine.Workflow workflow;

    /// <summary>
    /// Readonly and created empty, so the list reference never changes; only its contents can.
    /// </summary>
    private readonly System.Collections.Generic.List<TorreRix.Engine.WorkflowDefinition.StyleClass> styleClasses = new System.Collections.Generic.List<TorreRix.Engine.WorkflowDefinition.StyleClass>();

    internal WorkflowScreenPresenter(TorreRix.Engine.WorkflowScreen workflowScreen, TorreRix.Engine.Workflow parentWorkflow)
    {
        // Both references are stored as given and cannot be reassigned after construction.
        screen = workflowScreen;
        workflow = parentWorkflow;
    }
}
