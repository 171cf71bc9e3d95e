using TorreRix.Engine;
using TorreRix.Engine.Actions.DispatchStore;

internal static partial class DelegateStore
{
    /// <summary>
    /// The store check the engine runs when it compiles (or when an update is forced): the
    /// workflow update unless workflow updates are disabled, then the application update when it
    /// is included in a store check. The request comes back as the response's data, carrying what
    /// was updated.
    /// </summary>
    internal static IWorkflowResponse<FlaggedWorkflowContext> Send(FlaggedWorkflowContext request)
    {
        if (!request.GetWorkflowUpdateDisabled())
        {
            var workflowResponse = new CheckForWorkflowUpdate { IsInternalAction = true }.CheckAndApplyUpdate(request);
            if (!workflowResponse.Succeeded)
                return new WorkflowResponse<FlaggedWorkflowContext>(workflowResponse);
            request.SetWorkflowUpdated(workflowResponse.Data);
        }

        if (request.GetIncludeApplication() && !request.GetCheckForUpdates())
        {
            var applicationResponse = new CheckForApplicationUpdate { IsInternalAction = true }.CheckAndApplyUpdate(request);
            if (!applicationResponse.Succeeded)
                return new WorkflowResponse<FlaggedWorkflowContext>(applicationResponse);
            request.SetApplicationUpdated(applicationResponse.Data);
        }

        return new WorkflowResponse<FlaggedWorkflowContext> { Succeeded = true, Data = request };
    }

    internal sealed partial class FlaggedWorkflowContext
    {
        private bool checkForUpdates;
        private bool workflowUpdateDisabled;
        private bool isRefresh;
        private bool includeApplication;
        private bool workflowUpdated;
        private bool applicationUpdated;

        internal FlaggedWorkflowContext(WorkflowContext from)
            : base(from)
        {
        }

        /// <summary>
        /// A plain check: the application update is left out of it.
        /// </summary>
        internal void SetCheckForUpdates(bool value) => checkForUpdates = value;

        internal bool GetCheckForUpdates() => checkForUpdates;

        internal void SetWorkflowUpdateDisabled(bool value) => workflowUpdateDisabled = value;

        internal bool GetWorkflowUpdateDisabled() => workflowUpdateDisabled;

        /// <summary>
        /// The check runs for a workflow already loaded (a recompile).
        /// </summary>
        internal void SetIsRefresh(bool value) => isRefresh = value;

        internal bool GetIsRefresh() => isRefresh;

        internal void SetIncludeApplication(bool value) => includeApplication = value;

        internal bool GetIncludeApplication() => includeApplication;

        internal void SetWorkflowUpdated(bool value) => workflowUpdated = value;

        internal void SetApplicationUpdated(bool value) => applicationUpdated = value;

        internal bool IsWorkflowUpdated() => workflowUpdated;

        internal bool IsApplicationUpdated() => applicationUpdated;

        internal bool HasUpdate() => workflowUpdated || applicationUpdated;
    }
}
