/*
 * Declares one void callback taking the WorkflowContext, so its work must act on that context.
 */
namespace TorreRix.Engine.Interfaces.SessionPreservation
{
    public interface IAfterSnapshotRestoration
    {
        void AfterSnapshotRestoration(WorkflowContext workflowContext);
    }
}
