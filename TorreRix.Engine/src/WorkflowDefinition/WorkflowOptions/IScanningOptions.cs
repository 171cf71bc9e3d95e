namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    /// <summary>
    /// Marks the option groups of the scanning features.
    /// </summary>
    public interface IScanningOptions
    {
    }
}
