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

        /// <summary>
        /// Checks the action's settings (see Validate) when the definition holding it is compiled.
        /// </summary>
        internal IWorkflowResponse Check(WorkflowContext context)
        {
            return Validate(context);
        }
    }
}
