/*
 * Describes the outcome of one workflow step: whether it succeeded, the error it carries, and
 * flags that tell the caller how to alter the flow (stop, break, suspend, continue an iteration,
 * return to the parent process). GetErrorMessage picks a readable message from these fields, and
 * GetFormattedMessage builds on it to compose a log entry with trace, exception and API details.
 * The LogAs methods send that entry to WorkflowEngine.PlatformSpecific and mark the response
 * handled. LogAsError may also queue a background SendLogs action, throttled by one static
 * timestamp shared by all instances.
 */
namespace TorreRix.Engine
{
    using System;
    using System.Globalization;
    using TorreRix.Engine.Actions;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.ExtensionMethods;
    using TorreRix.Engine.Tools;

    public partial class WorkflowResponse : IWorkflowResponse
    {
        /// <summary>
        /// Time of the last queued SendLogs action, shared across every response and context.
        /// Starting at the Unix epoch lets the first qualifying error pass the 15 minute check in
        /// DispatchLog.
        /// </summary>
        private static DateTime lastLogDispatchTime = DateTimeTools.UnixEpoch;

        /// <summary>
        /// Reached only through the internal get and set methods below; GetFormattedMessage prefers
        /// it over the context's variable bag when building the flow trace.
        /// </summary>
        private ViewStateBase workflowStackTrace;

        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse(FlowBoolean succeeded)
        {
            this.Succeeded = succeeded;
        }

        /// <summary>
        /// Chains to the FlowBoolean constructor with false, so a response built from an exception
        /// is always a failure.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse(Exception error, string userFriendlyErrorMessage)
        : this(false)
        {
            this.UserFriendlyErrorMessage = userFriendlyErrorMessage;
            this.Error = error;
        }

        /// <summary>
        /// A null source throws ArgumentNullException before any property is touched.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public WorkflowResponse(IWorkflowResponse workflowResponse)
        : this()
        {
            if (workflowResponse == null)
            {
                throw new ArgumentNullException(nameof(workflowResponse));
            }

            // Copies the values of the IWorkflowResponse properties from the source onto this
            // instance by reflection.
            ReflectionExtensions.CopyAllProperties<IWorkflowResponse>(workflowResponse, this, null);
        }

        /// <summary>
        /// The base response carries no payload; derived types can override this to expose one.
        /// </summary>
        public virtual object InnerData
        {
            get
            {
                return null;
            }
        }

        internal ViewStateBase GetWorkflowStackTrace()
        {
            return this.workflowStackTrace;
        }

        internal void SetWorkflowStackTrace(ViewStateBase value)
        {
            this.workflowStackTrace = value;
        }

        public FlowBoolean SuspendProcess { get; set; }

        public FlowBoolean SendLogForced { get; set; }

        public FlowBoolean Handled { get; set; }

        public FlowBoolean IncludeWorkflowStackTrace { get; set; }

        public FlowBoolean StopUserInterface { get; set; }

        public FlowBoolean ReloadCurrentForm { get; set; }

        public FlowBoolean ContinueIterationProcess { get; set; }

        public FlowBoolean Succeeded { get; set; }

        public Exception Error { get; set; }

        public string ApiRequest { get; set; }

        public string ApiResponse { get; set; }

        public FlowBoolean BreakProcess { get; set; }

        public FlowBoolean ReturnToParentProcess { get; set; }

        public FlowBoolean StopProcess { get; set; }

        public FlowBoolean IsBadCredentialError { get; set; }

        /// <summary>
        /// Tells the caller to stop running the next step and pass this response up. Example:
        /// Succeeded true with ContinueIterationProcess true still yields true, while Succeeded
        /// true with no flag set yields false.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public FlowBoolean ReturnThisResponseToCaller
        {
            get
            {
                if (!this.Succeeded || this.StopProcess || this.BreakProcess || this.ContinueIterationProcess || this.ReturnToParentProcess || this.SuspendProcess)
                {
                    return true;
                }

                return false;
            }
        }

        public FlowBoolean CanceledByUser { get; set; }

        public DateTime? EventDateLocal { get; set; }

        public string UserFriendlyErrorMessage { get; set; }

        public uint TimeBetweenTry { get; set; }

        public FlowBoolean IsUserError { get; set; }

        /// <summary>
        /// Does nothing on success; on failure it throws through ThrowInvalidOperation, so the
        /// error text comes from GetErrorMessage.
        /// </summary>
        public void EnsureSuccess(IWorkflowContext workflowContext = null)
        {
            if (!this.Succeeded)
            {
                this.ThrowInvalidOperation(workflowContext);
            }
        }

        public void ThrowInvalidOperation(IWorkflowContext workflowContext)
        {
            // The stored Error becomes the inner exception, so its own stack trace is kept.
            throw new InvalidOperationException(this.GetErrorMessage(workflowContext), this.Error);
        }

        /// <summary>
        /// The argument must be null or a WorkflowContext, because the direct cast throws for any
        /// other IWorkflowContext implementation.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public string GetErrorMessage(IWorkflowContext workflowContextInterface)
        {
            var workflowContext = (WorkflowContext)workflowContextInterface;

            // A user friendly message takes precedence over every other source, even on success or
            // a network error.
            if (!this.UserFriendlyErrorMessage.IsNullOrWhiteSpace())
            {
                return this.UserFriendlyErrorMessage;
            }

            // Without a context or engine no translation is possible, so fixed English strings or
            // the raw exception text are returned.
            if (workflowContext == null || workflowContext.Engine == null)
            {
                if (this.Succeeded)
                {
                    return "Success";
                }

                if (this.Error == null)
                {
                    return "Unknown error";
                }

                return this.Error.ToString();
            }

            // Network errors give a translated generic message, with the exception details
            // appended only in developer mode.
            if (this.IsNetworkError)
            {
                if (WorkflowConfiguration.DeveloperMode && this.Error != null && !this.Error.Message.IsNullOrWhiteSpace())
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", EmbeddedLocalization.GetTranslation("Internet connection problem or company server is down.", workflowContext), this.Error.GetDetailedMessage());
                }

                return EmbeddedLocalization.GetTranslation("Internet connection problem or company server is down.", workflowContext);
            }

            if (this.Error != null && !this.Error.Message.IsNullOrWhiteSpace())
            {
                // Outside developer mode only the short exception message is shown; developer mode
                // shows the detailed message.
                if (!WorkflowConfiguration.DeveloperMode)
                {
                    return this.Error.Message;
                }
                else
                {
                    return this.Error.GetDetailedMessage();
                }
            }

            if (this.Succeeded)
            {
                return EmbeddedLocalization.GetTranslation("Success", workflowContext);
            }

            if (this.Error == null)
            {
                return EmbeddedLocalization.GetTranslation("Unknown error", workflowContext);
            }

            // Reached only on failure when Error is set but its Message is blank, so the full
            // exception text is used instead.
            return this.Error.ToString();
        }

        public FlowBoolean IsServerError { get; set; }

        public FlowBoolean IsNetworkError { get; set; }

        /// <summary>
        /// The headline comes from GetErrorMessage, optionally followed by the event time, which
        /// falls back to the context's local time when EventDateLocal is null.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public string GetFormattedMessage(IWorkflowContext workflowContextInterface)
        {
            var workflowContext = (WorkflowContext)workflowContextInterface;

            // The builder is borrowed from a shared pool and handed back in finally, so its
            // contents are copied with ToString before each return.
            var stringBuilder = StringBuilderPool.Shared.Get();
            try
            {
                if (WorkflowConfiguration.IncludeDefaultTimestampInLog)
                {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} - {1}", this.GetErrorMessage(workflowContext), this.EventDateLocal ?? DateTimeTools.GetLocal(workflowContext));
                }
                else
                {
                    stringBuilder.Append(this.GetErrorMessage(workflowContext));
                }

                // Network errors stop after the headline, leaving out the trace, exception and API
                // sections.
                if (this.IsNetworkError)
                {
                    return stringBuilder.ToString();
                }

                // LogAsError sets this flag before formatting; the other log levels include a
                // trace only if a caller set it earlier.
                if (this.IncludeWorkflowStackTrace)
                {
                    if (this.GetWorkflowStackTrace() != null)
                    {
                        var stackTrace = this.GetWorkflowStackTrace().ToStrings(removeDataPrefix: false);
                        if (!stackTrace.IsNullOrWhiteSpace())
                        {
                            stringBuilder.AppendLine();
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "Flow Trace:\n{0}", stackTrace);
                        }
                    }
                    else if (workflowContext != null && workflowContext.GetVariableBag() != null)
                    {
                        // When no stored trace exists the context's variable bag is printed
                        // instead, with the data prefix removed, unlike the stored trace.
                        var stackTrace = workflowContext.GetVariableBag().ToStrings(removeDataPrefix: true);
                        if (!stackTrace.IsNullOrWhiteSpace())
                        {
                            stringBuilder.AppendLine();
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "Flow Trace:\n{0}", stackTrace);
                        }
                    }
                }

                if (this.Error != null)
                {
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "Devices: {0}", this.Error.GetDetailedMessage());
                }

                if (this.ApiRequest != null)
                {
                    stringBuilder.AppendLine();
                    // Request and response bodies go through MaskEncryptedString before they reach
                    // the log.
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "API Request: {0}", this.ApiRequest.MaskEncryptedString());
                }

                if (this.ApiResponse != null)
                {
                    stringBuilder.AppendLine();
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "API Result: {0}", this.ApiResponse.MaskEncryptedString());
                }

                return stringBuilder.ToString();
            }
            finally
            {
                StringBuilderPool.Shared.Return(stringBuilder);
            }
        }

        /// <summary>
        /// Null errors, access and disposal errors, the listed network or service exception type
        /// names and disk full errors are all kept out of the remote log dispatch.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        private static FlowBoolean ShouldLogException(Exception error)
        {
            if (error == null || error is UnauthorizedAccessException || error is ObjectDisposedException)
            {
                return false;
            }

            if (ReflectionExtensions.GetRuntimeType(error).Name.Any("ServiceUnavailableException", "ThrottledException", "WebException", "WebServiceExceptionException", "UnsureRequestException", "WebException", "UploadFileAsyncError", "ObjectDisposedException", "RejectedRequestException"))
            {
                return false;
            }

            if (error.IsDiskFullException())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Not called on ASP.NET Core. In developer mode it breaks into the debugger instead of
        /// sending anything.
        /// </summary>
        private void DispatchLog(WorkflowContext workflowContext)
        {
            if (PlatformSpecificTools.IsAspNetCore)
            {
                return;
            }

            if (this.SendLogForced || ShouldLogException(this.Error))
            {
                if (WorkflowConfiguration.DeveloperMode)
                {
                    System.Diagnostics.Debugger.Break();
                }
                else if (workflowContext != null && workflowContext.Engine != null)
                {
                    // Every qualifying error is handed to the cache service first; the checks
                    // below throttle only the SendLogs action.
                    workflowContext.Engine.GetCacheService().SendLogErroring(this, workflowContext);
                    // Example: if the last action was queued at 10:00 and another error arrives at
                    // 10:10, 10 is less than 15 and no new action is queued.
                    if (DateTimeExtensions.MinutesFromUtcNow(lastLogDispatchTime) < 15)
                    {
                        return;
                    }

                    // Skips queuing when a SendLogs action is already among the context's
                    // background actions, which avoids duplicates.
                    if (WorkflowBackgroundWorker.AnyActionMatches(workflowContext, action => action is SendLogs))
                    {
                        return;
                    }

                    // The timestamp is updated just before queuing, so the throttle window begins
                    // at dispatch rather than at completion.
                    lastLogDispatchTime = DateTime.UtcNow;
                    TypeHolder.SendActionAsync(new SendLogs { IsInternalAction = true, DeveloperHint = nameof(this.LogAsError), OnlyDispatchStoreLogs = true }, workflowContext, true);
                }
            }
        }

        /// <summary>
        /// Logs nothing when no platform logger is registered. Otherwise it logs unless the user
        /// canceled or the error is the user's, with SendLogForced overriding both.
        /// </summary>
        public void LogAsError(IWorkflowContext workflowContext = null)
        {
            try
            {
                if (WorkflowEngine.PlatformSpecific == null)
                {
                    return;
                }

                if ((!this.CanceledByUser && !this.IsUserError) || this.SendLogForced)
                {
                    // Forcing the trace changes this response, so later formatting of the same
                    // instance also includes it.
                    this.IncludeWorkflowStackTrace = true;
                    WorkflowEngine.PlatformSpecific.LogError((WorkflowContext)workflowContext, this.GetFormattedMessage(workflowContext), this.Error);
                    // Remote dispatch needs a context, so a call without one only writes the local
                    // log entry.
                    if (workflowContext != null)
                    {
                        this.DispatchLog((WorkflowContext)workflowContext);
                    }
                }

                // Handled is set even when the error was skipped as a user cancel or user error.
                this.Handled = true;
            }
            catch (OutOfMemoryException exception)
            {
                MiscTools.ReduceMemoryUsage();
                exception.IgnoreThisException();
            }
        }

        /// <summary>
        /// Same as LogAsError, but it always logs at warning level and never dispatches remotely or
        /// forces a trace.
        /// </summary>
        public void LogAsWarn(IWorkflowContext workflowContext = null)
        {
            try
            {
                if (WorkflowEngine.PlatformSpecific == null)
                {
                    return;
                }

                WorkflowEngine.PlatformSpecific.LogWarn((WorkflowContext)workflowContext, this.GetFormattedMessage(workflowContext), this.Error);
                this.Handled = true;
            }
            catch (OutOfMemoryException exception)
            {
                MiscTools.ReduceMemoryUsage();
                exception.IgnoreThisException();
            }
        }

        /// <summary>
        /// Info level counterpart of LogAsWarn, with the same behavior when no platform logger is
        /// registered and on out of memory.
        /// </summary>
        public void LogAsInfo(IWorkflowContext workflowContext)
        {
            try
            {
                if (WorkflowEngine.PlatformSpecific == null)
                {
                    return;
                }

                WorkflowEngine.PlatformSpecific.LogInfo((WorkflowContext)workflowContext, this.GetFormattedMessage(workflowContext), this.Error);
                this.Handled = true;
            }
            catch (OutOfMemoryException exception)
            {
                MiscTools.ReduceMemoryUsage();
                exception.IgnoreThisException();
            }
        }

        /// <summary>
        /// Debug level counterpart of LogAsWarn; Handled is set only after the platform logger
        /// returns.
        /// </summary>
        public void LogAsDebug(IWorkflowContext workflowContext)
        {
            try
            {
                if (WorkflowEngine.PlatformSpecific == null)
                {
                    return;
                }

                WorkflowEngine.PlatformSpecific.LogDebug((WorkflowContext)workflowContext, this.GetFormattedMessage(workflowContext), this.Error);
                this.Handled = true;
            }
            catch (OutOfMemoryException exception)
            {
                MiscTools.ReduceMemoryUsage();
                exception.IgnoreThisException();
            }
        }
    }
}
