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

        /// <summary>
        /// Checks the action's settings (see Validate) when the background worker holding it is
        /// set up.
        /// </summary>
        internal IWorkflowResponse CombineAsync(WorkflowContext context)
        {
            return Validate(context);
        }

        /// <summary>
        /// Checks the action's settings (see Validate) when the tag holding it is set up.
        /// </summary>
        internal IWorkflowResponse Instantiate(WorkflowContext context)
        {
            return Validate(context);
        }
    }
}
