namespace TorreRix.Engine.Forms
{
    public abstract partial class FormBaseAbstract
    {
        /// <summary>
        /// The back key runs the form's OnPreviousKeyPressed function, if it has one.
        /// </summary>
        public WorkflowStateChangeResult BackPressed()
        {
            var workflowContext = CreateWorkflowContext();
            if (!string.IsNullOrWhiteSpace(OnPreviousKeyPressed) && !IsLocked && ControlVisible)
            {
                var state = new WorkflowStates.BusyState(null);
                state.SetDataSource(DataSource);
                WorkflowStates.ExecuteAction(OnPreviousKeyPressed, AutoWaitScreen, this, workflowContext, state);
            }

            return new WorkflowStateChangeResult(workflowContext);
        }
    }
}
