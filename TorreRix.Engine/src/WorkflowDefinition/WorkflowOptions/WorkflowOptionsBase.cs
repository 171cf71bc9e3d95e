namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    /// <summary>
    /// Base of the option groups of a workflow's Options (one XML element each).
    /// </summary>
    public abstract class WorkflowOptionsBase
    {
    }
}
