/*
 * Contract for the result that a workflow step reports. It carries outcome flags such as success,
 * handled, user, credential, network and server errors and cancellation, together with requests to
 * stop, break, suspend or return to the parent process. It also holds the raw API request and
 * response text, the error and a user-facing message, and logging and EnsureSuccess helpers.
 * IWorkflowResponseData adds an untyped data object and IWorkflowResponse<T> a typed one, in the
 * same layering as the HTTP response wrappers.
 */
using TorreRix.Engine.Core.Logic;
using System;
using System.ComponentModel;

namespace TorreRix.Engine.Core.Interfaces
{
    public interface IWorkflowResponse
    {
        uint TimeBetweenTry { get; set; }

        object InnerData { get; }
        FlowBoolean Handled { get; set; }

        FlowBoolean SuspendProcess { get; set; }

        FlowBoolean IsUserError { get; set; }

        FlowBoolean IsBadCredentialError { get; set; }

        FlowBoolean IncludeWorkflowStackTrace { get; set; }
        FlowBoolean SendLogForced { get; set; }

        FlowBoolean Succeeded { get; set; }

        FlowBoolean StopUserInterface { get; set; }

        FlowBoolean ReloadCurrentForm { get; set; }

        FlowBoolean ContinueIterationProcess { get; set; }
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
        /// This property has no setter in this contract, so code holding only the interface can
        /// read it but not set it.
        /// </summary>
        FlowBoolean ReturnThisResponseToCaller { get; }

        FlowBoolean CanceledByUser { get; set; }

        string GetErrorMessage(IWorkflowContext workflowContext);

        string GetFormattedMessage(IWorkflowContext workflowContext);

        string UserFriendlyErrorMessage { get; set; }

        /// <summary>
        /// LogAsError, LogAsWarn and EnsureSuccess can be called without a context, while LogAsInfo
        /// and LogAsDebug must be passed one.
        /// </summary>
        void LogAsError(IWorkflowContext workflowContext = null);

        void LogAsWarn(IWorkflowContext workflowContext = null);

        void LogAsInfo(IWorkflowContext workflowContext);

        void LogAsDebug(IWorkflowContext workflowContext);

        void ThrowInvalidOperation(IWorkflowContext workflowContext);

        void EnsureSuccess(IWorkflowContext workflowContext = null);
    }

    public interface IWorkflowResponseData:IWorkflowResponse
    {
        object DataObject { get; }
    }

    public interface IWorkflowResponse<T>:IWorkflowResponseData
    {
        T Data { get; set; }
    }
}
