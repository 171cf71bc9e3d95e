namespace TorreRix.Engine
{
    public partial class WorkflowResponse
    {
        /// <summary>
        /// A response with every flag unset; callers set Succeeded and the rest in an initializer.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse()
        {
        }

        /// <summary>
        /// A failed response carrying error, with its message for the user.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse(System.Exception error)
        : this(error, error == null ? null : error.Message)
        {
        }
    }

    public partial class WorkflowResponse<T>
    {
        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse()
        {
        }

        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse(System.Exception error)
        : base(error)
        {
        }
    }
}
