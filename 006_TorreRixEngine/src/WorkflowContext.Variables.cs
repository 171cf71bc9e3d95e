namespace TorreRix.Engine
{
    public partial class WorkflowContext
    {
        /// <summary>
        /// The action the current frame carries out (for messages).
        /// </summary>
        internal string ActionId
        {
            get { return GetCurrentFrame() == null ? null : GetCurrentFrame().ActionARealiser.ToString(); }
        }

        /// <summary>
        /// The text with its workflow tags replaced, read on dataSource.
        /// </summary>
        internal string ReplaceVariables(string text, object dataSource)
        {
            return WorkflowEngine.ReplaceTagsInternal(this, text, dataSource);
        }
    }

    internal static class WorkflowContextEngineExtensions
    {
        /// <summary>
        /// The engine the context runs in.
        /// </summary>
        internal static global::TorreRix.Engine.WorkflowEngine WorkflowEngine(this WorkflowContext context)
        {
            return context.Engine;
        }
    }

    public sealed partial class WorkflowEngine
    {
        /// <summary>
        /// Runs the function name for an event of sender (a control), on dataSource.
        /// </summary>
        internal IWorkflowResponse ExecuteActions(string name, bool autoWaitScreen, object sender, WorkflowContext workflowContext, object dataSource)
        {
            var state = new WorkflowStates.BusyState(workflowContext.GetVariableBag());
            state.SetDataSource(dataSource);
            return WorkflowStates.ExecuteAction(name, autoWaitScreen, sender, workflowContext, state);
        }
    }
}
