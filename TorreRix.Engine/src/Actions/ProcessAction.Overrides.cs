using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine
{
    public abstract partial class ProcessAction
    {
        /// <summary>
        /// Checks the action's settings before RunCore; an action that overrides it returns a
        /// failed response to stop the run, or base.Validate when every check passed.
        /// </summary>
        internal virtual IWorkflowResponse Validate(WorkflowContext context)
        {
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// What a download action does with the data it already holds in cache when its download is
        /// skipped; nothing by default.
        /// </summary>
        internal virtual IWorkflowResponse DoTreatmentOfSkipDownloadIfCached(WorkflowContext context)
        {
            return new WorkflowResponse { Succeeded = true };
        }
    }
}
