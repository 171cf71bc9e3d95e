using System;
using System.Threading;
using TorreRix.Engine.Core;

namespace TorreRix.Engine
{
    /// <summary>
    /// Runs workflow actions: checks the action, runs its RunCore with its retries, then takes the
    /// route its outcome names (OnSuccess, OnFailed, OnNetworkFailure, ...).
    /// </summary>
    internal static class TypeHolder
    {
        /// <summary>
        /// Runs action in context and returns its response after the outcome route.
        /// </summary>
        internal static IWorkflowResponse Run(ProcessAction action, WorkflowContext context)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            if (action.OnlyOnDebug && !WorkflowConfiguration.DebugProcessusCondition)
                return new WorkflowResponse(true);

            // An action with a wait token runs in the background; a WaitTask action takes its
            // response later by that token.
            if (!string.IsNullOrWhiteSpace(action.WaitToken))
            {
                var token = WorkflowEngine.ReplaceTagsInternal(context, action.WaitToken, action.DataSource);
                var ownContext = context.CreateNextContext();
                context.Engine.GetDispatchService().Start(token, () => RunNow(action, ownContext));
                return new WorkflowResponse(true);
            }

            return RunNow(action, context);
        }

        private static IWorkflowResponse RunNow(ProcessAction action, WorkflowContext context)
        {
            if (context.Screen != null)
                context.Screen.ActionName = action.ToString();

            IWorkflowResponse response;
            try
            {
                response = action.Validate(context);
                if (response.Succeeded)
                    response = action.BackgroundJob ? action.RunInBackground(context) : RunWithRetries(action, context);
                // An opened transaction runs its actions, then is closed whatever they gave (Transaction.Finally).
                if (response != null && response.Succeeded && !action.BackgroundJob && action is Actions.Transaction transaction)
                {
                    try { response = WorkflowStates.ResolveResponse((object)transaction, context, null); }
                    finally { transaction.Finally(context); }
                }
            }
            catch (Exception ex)
            {
                response = new WorkflowResponse(ex, ex.Message);
                if (!string.IsNullOrWhiteSpace(action.OnUnhandledError))
                    return WorkflowEngine.Exec(action.OnUnhandledError, context, action.DataSource);
            }

            if (response == null)
                response = new WorkflowResponse(true);

            return Route(action, response, context);
        }

        private static IWorkflowResponse RunWithRetries(ProcessAction action, WorkflowContext context)
        {
            var response = action.RunCore(context);
            for (var attempt = 0; attempt < action.RetryCount && response != null && !response.Succeeded && (response.IsNetworkError || response.IsServerError); attempt++)
            {
                if (action.TimeBetweenTry > 0)
                    Thread.Sleep((int)action.TimeBetweenTry);
                response = action.RunCore(context);
            }

            return response;
        }

        /// <summary>
        /// The function an outcome names runs in place of the response; IgnoreAllErrors turns a
        /// failure into a success.
        /// </summary>
        private static IWorkflowResponse Route(ProcessAction action, IWorkflowResponse response, WorkflowContext context)
        {
            string route = null;
            if (response.SuspendProcess)
                return response;
            if (response.CanceledByUser)
                route = action.OnCancelledByUser;
            else if (response.StopProcess)
                route = action.OnStop;
            else if (response.BreakProcess)
                route = action.OnBreak;
            else if (!response.Succeeded && response.IsNetworkError && !string.IsNullOrWhiteSpace(action.OnNetworkFailure))
                route = action.OnNetworkFailure;
            else if (!response.Succeeded && response.IsServerError && !string.IsNullOrWhiteSpace(action.OnServerFailure))
                route = action.OnServerFailure;
            else if (!response.Succeeded)
                route = action.OnFailed;
            else
                route = action.OnSuccess;

            if (!string.IsNullOrWhiteSpace(route))
                return WorkflowEngine.Exec(route, context, action.DataSource);

            if (!response.Succeeded && action.IgnoreAllErrors)
                return new WorkflowResponse(true);

            return response;
        }

        internal static IWorkflowResponse Execute(ProcessAction action, WorkflowContext context)
        {
            return Run(action, context);
        }

        /// <summary>
        /// Runs an action the engine builds itself; internal actions are marked so.
        /// </summary>
        internal static IWorkflowResponse Execute(ProcessAction action, WorkflowContext context, bool isInternalAction)
        {
            action.IsInternalAction = isInternalAction;
            return Run(action, context);
        }

        internal static IWorkflowResponse ExecuteAction(ProcessAction action, WorkflowContext context, bool isInternalAction)
        {
            return Execute(action, context, isInternalAction);
        }

        internal static IWorkflowResponse ExecuteAction(Type actionType, WorkflowContext context)
        {
            return Execute((ProcessAction)Activator.CreateInstance(actionType), context, true);
        }

        /// <summary>
        /// Starts action on its own task, on a context of its own, and returns at once.
        /// </summary>
        internal static IWorkflowResponse SendActionAsync(ProcessAction action, WorkflowContext context, bool isInternalAction)
        {
            var ownContext = context.CreateNextContext();
            MiscTools.RunTask(() => Execute(action, ownContext, isInternalAction), action.ToString());
            return new WorkflowResponse(true);
        }
    }
}
