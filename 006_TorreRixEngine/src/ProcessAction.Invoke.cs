namespace TorreRix.Engine
{
    public abstract partial class ProcessAction
    {
        /// <summary>
        /// Runs this action in context (see TypeHolder.Run).
        /// </summary>
        internal IWorkflowResponse Invoke(WorkflowContext context)
        {
            return TypeHolder.Run(this, context);
        }
    }
}
