namespace TorreRix.Engine.Controls
{
    public abstract partial class FlowControl
    {
        /// <summary>
        /// The context given to a control when it is updated and refreshed; a copy of the caller's
        /// context.
        /// </summary>
        public class UpdateAndRefreshParameters : WorkflowContext
        {
            internal UpdateAndRefreshParameters(WorkflowContext from) : base(from)
            {
            }
        }
    }
}
