namespace TorreRix.Engine.Core.Interfaces
{
    /// <summary>
    /// The context a workflow step runs in. The engine's WorkflowContext implements it; callers
    /// cast it back to that class.
    /// </summary>
    public interface IWorkflowContext
    {
    }
}
