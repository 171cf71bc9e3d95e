using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    internal static class StackHelpers
    {
        /// <summary>
        /// The view model is attached to the running workflow (its engine and screen) for an update;
        /// its parent data source and its place in its list are kept.
        /// </summary>
        internal static void SetCurrentWorkflowContextInSafeCallContextForViewModel(ViewModelBase viewModel, WorkflowContext workflowContext)
        {
            int index = viewModel.ItemIndex;
            int count = viewModel.ItemCount;
            ViewModelBase.SetViewModelFlags(workflowContext, viewModel, null, true);
            viewModel.ItemIndex = index;
            viewModel.ItemCount = count;
        }
    }
}
