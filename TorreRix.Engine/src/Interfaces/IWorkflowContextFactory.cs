namespace TorreRix.Engine.Interfaces
{
  /// <summary>
  /// Interface for <see cref="WorkflowContext"/> factories.
  /// </summary>
  public interface IWorkflowContextFactory
  {
    /// <summary>
    /// Creates a new instance of <see cref="WorkflowContext"/>.
    /// </summary>
    /// <returns>The new workflow context</returns>
    WorkflowContext CreateWorkflowContext();
  }
}
