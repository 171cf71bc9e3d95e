/*
 * Declares the result that a workflow step hands back. It carries a payload, success and error
 * details, the raw API request and response text, and flags that tell the caller how to go on:
 * suspend, break, stop, reload the form or return to the parent process. It also has helpers that
 * format the message and log the response at a chosen level. Flags use FlowBoolean rather than
 * bool. The payload comes in three layers: InnerData, then DataObject, then a typed Data.
 */
using System;
using TorreRix.Engine.Core;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Services;
using TorreRix.Engine.API;

namespace TorreRix.Engine
{
    public interface IWorkflowResponse
    {
        object InnerData { get; }
        FlowBoolean Handled { get; set; }
        FlowBoolean SuspendProcess { get; set; }
        FlowBoolean IsUserError { get; set; }
        FlowBoolean IncludeWorkflowStackTrace { get; set; }
        FlowBoolean SendLogForced { get; set; }
        FlowBoolean Succeeded { get; set; }
        FlowBoolean StopUserInterface { get; set; }
        FlowBoolean ReloadCurrentForm { get; set; }
        Exception Error { get; set; }
        string ApiRequest { get; set; }
        string ApiResponse { get; set; }
        FlowBoolean IsNetworkError { get; set; }
        FlowBoolean IsServerError { get; set; }
        DateTime? EventDateLocal { get; set; }

        FlowBoolean ReturnToParentProcess { get; set; }

        FlowBoolean BreakProcess { get; set; }

        FlowBoolean StopProcess { get; set; }

        /// <summary>
        /// Only a getter is declared here, so callers read this flag but cannot set it through the
        /// interface.
        /// </summary>
        FlowBoolean ReturnThisResponseToCaller { get; }

        FlowBoolean CanceledByUser { get; set; }

        string UserFriendlyErrorMessage { get; set; }

        string GetErrorMessage(WorkflowContext workflowContext);
        string GetFormattedMessage(WorkflowContext workflowContext);

        void LogAsError(WorkflowContext workflowContext);
        void LogAsWarn(WorkflowContext workflowContext);
        void LogAsInfo(WorkflowContext workflowContext);
        void LogAsDebug(WorkflowContext workflowContext);
        
        void ThrowInvalidOperation(WorkflowContext workflowContext);
    }
    public interface IWorkflowResponseData : IWorkflowResponse
    {
        object DataObject { get; }
    }
    /// <summary>
    /// Only the typed Data has a setter; DataObject and InnerData are read-only through these
    /// interfaces.
    /// </summary>
    public interface IWorkflowResponse<T> : IWorkflowResponseData
    {
        T Data { get; set; }
    }
}
