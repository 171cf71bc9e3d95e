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

        private readonly System.Collections.Generic.List<RequestAndOperation.Operation> _listenedOperations = new System.Collections.Generic.List<RequestAndOperation.Operation>();

        /// <summary>
        /// Operations sent later by the engine's background worker: they are saved in its queue
        /// (WorkflowBackgroundWorker.SaveOperations) and sent from there.
        /// </summary>
        internal void AddBackgroundRequestToPool(System.Collections.Generic.List<RequestAndOperation.Operation> operations)
        {
            if (operations == null || operations.Count == 0)
                return;
            Engine.Worker.SaveOperations(operations, this);
        }

        /// <summary>
        /// Operations the caller sends now and waits for (SendOperations in sync mode): they are
        /// only recorded on the context, so their answers can be looked up (GetListenedOperations).
        /// </summary>
        internal void AddListenerRequestToPool(System.Collections.Generic.List<RequestAndOperation.Operation> operations)
        {
            if (operations == null)
                return;
            lock (_listenedOperations)
                _listenedOperations.AddRange(operations);
        }

        internal System.Collections.Generic.List<RequestAndOperation.Operation> GetListenedOperations()
        {
            lock (_listenedOperations)
                return new System.Collections.Generic.List<RequestAndOperation.Operation>(_listenedOperations);
        }

        /// <summary>
        /// The entities the current frame acts on (for messages).
        /// </summary>
        internal object LastActEntity => GetCurrentFrame()?.GetEntities();

        /// <summary>
        /// The GPS controller of the context's session (WorkflowManager.GetGpsController).
        /// </summary>
        internal Controllers.GlobalPositioningSystemController GetGpsController() => WorkflowManager.GetGpsController(this);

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
