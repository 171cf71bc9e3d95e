using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Tools.Interfaces;
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;

namespace TorreRix.Engine
{
    /// <summary>
    /// Various workflow helpers.
    /// </summary>
    public static partial class MiscTools
    {
        #region WorkflowResponse
        
        /// <summary>
        /// Delegate for workflow response.
        /// </summary>
        /// <returns>Returns workflow response.</returns>
        public delegate WorkflowResponse DelegateWithWorkflowResponse2();

        /// <summary>
        /// Delegate for workflow response.
        /// </summary>
        /// <typeparam name="T">Return data type.</typeparam>
        /// <returns>Returns workflow response.</returns>
        public delegate WorkflowResponse<T> DelegateWithWorkflowResponse<T>();

        /// <summary>
        /// Delegate for workflow response.
        /// </summary>
        /// <returns>Returns workflow response.</returns>
        public delegate IWorkflowResponse DelegateWithWorkflowResponse();
        
        /// <summary>
        /// Convert standart exception to workflow response.
        /// </summary>
        /// <param name="action">Action to encapsulate.</param>
        /// <returns>Returns workflow response.</returns>
        [DebuggerHidden()]
        public static WorkflowResponse ThrowableMethodToWorkflowResponse(Action action)
        {
            // A null action is a caller error and throws instead of being turned into a failed
            // response.
            if (action == null) throw new ArgumentNullException(nameof(action));

            try
            {
                action();
                // Success is set explicitly; any exception from the action becomes a failed
                // response carrying it.
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }
        
        /// <summary>
        /// Convert standart exception to workflow response.
        /// </summary>
        /// <param name="action">Action to encapsulate.</param>
        /// <returns>Returns workflow response.</returns>
        [DebuggerHidden()]
        public static IWorkflowResponse ThrowableMethodToWorkflowResponse(DelegateWithWorkflowResponse action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));

            try
            {
                // The delegate's own response is returned unchanged, including one that reports
                // failure without throwing.
                return action();
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }
        
        /// <summary>
        /// Convert standart exception to workflow response.
        /// </summary>
        /// <param name="action">Action to encapsulate.</param>
        /// <returns>Returns workflow response.</returns>
        [DebuggerHidden()]
        public static WorkflowResponse ThrowableMethodToWorkflowResponse(DelegateWithWorkflowResponse2 action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));

            try
            {
                return action();
            }
            catch (Exception ex)
            {
                return new WorkflowResponse(ex);
            }
        }
        /// <summary>
        /// Convert standart exception to workflow response.
        /// </summary>
        /// <typeparam name="T">Fuction returning type.</typeparam>
        /// <param name="action">Action to encapsulate.</param>
        /// <returns>Returns workflow response.</returns>
        [DebuggerHidden()]
        public static WorkflowResponse<T> ThrowableMethodToWorkflowResponse<T>(DelegateWithWorkflowResponse<T> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));

            try
            {
                return action();
            }
            catch (Exception ex)
            {
                return new WorkflowResponse<T>(ex);
            }
        }
        #endregion
        
        #region Tasks

        /// <summary>
        /// Run a simple async task (fire and forget).
        /// </summary>
        /// <param name="action">Action to run.</param>
        /// <param name="taskName">Task name.</param>
        [DebuggerHidden()]
        public static void RunTask(Action action, string taskName)
        {
            try
            {
                // When running tasks is disabled the action runs synchronously on the calling
                // thread, and its failure is logged the same way as in the background path.
                if (WorkflowConfiguration.DisableRunTask)
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error in task '{0}'.", taskName), ex, false, null);
                    }
                    return;
                }

                // The task is not awaited; the caller returns before the action finishes and only
                // the inner catch sees its exceptions.
                Task.Run(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error in task '{0}'.", taskName), ex, false, null);
                    }
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Catches failures from starting the task, so the caller never receives an
                // exception from this method.
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error in task '{0}'.", taskName), ex, false, null);
            }
        }

        /// <summary>
        /// Turns on debug diagnostics for the duration of the action and puts the previous flags
        /// back afterwards, even if the action throws.
        /// </summary>
        [DebuggerHidden()]
        internal static void RunWithDebugDiagnostics(Action a, WorkflowContext workflowContext)
        {
            // Without engine options there are no flags to switch, so the action runs plainly and
            // its exceptions propagate.
            if (workflowContext.Engine.Options == null)
            {
                a(); return;
            }

            bool lastDebug = workflowContext.Engine.Options.Diagnostic.Debug;
            bool lastDebuggerContexte = workflowContext.Engine.Options.Diagnostic.DebuggerContexte;
            try
            {
                workflowContext.Engine.Options.Diagnostic.DebuggerContexte = true;
                workflowContext.Engine.Options.Diagnostic.Debug = true;
                a();
            }
            catch (Exception ex)
            {
                // Exceptions from the action are logged at debug level and not rethrown.
                LoggingTools.LogDebug("Error when running task in debug mode", ex, workflowContext);
            }
            finally
            {
                // Restoring in finally keeps the shared engine options from staying in debug mode
                // after this call.
                workflowContext.Engine.Options.Diagnostic.DebuggerContexte = lastDebuggerContexte;
                workflowContext.Engine.Options.Diagnostic.Debug = lastDebug;
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// Call garbage collector.
        /// </summary>
        [DebuggerHidden()]
        public static void ReduceMemoryUsage()
        {
            try
            {
                GC.Collect();
            }
            catch (Exception ex)
            {
                // A failed collection is ignored because this is only a best-effort memory
                // release.
                ex.IgnoreThisException();
            }
        }

        /// <summary>
        /// Remove forbidden characters from user entry.
        /// </summary>
        /// <param name="userEntry">User entry string.</param>
        /// <returns>Returns sanitized string.</returns>
        [DebuggerHidden()]
        public static string RemoveUserEntryForbiddenCharacters(string userEntry)
        {
            // Null stays null; an empty string has no forbidden character and is returned as is.
            if (userEntry == null) return null;

            // Stays true only when no forbidden character was found, in which case the same
            // instance is returned without allocating.
            bool changeNeeded = true;
            foreach (char c in userEntry)
            {
                if (c.IsUserEntryForbiddenCharacter())
                {
                    changeNeeded = false;
                    break;
                }
            }
            if (changeNeeded) return userEntry;

            // The pooled builder is returned in the finally block, so the string is copied out
            // with ToString before that happens.
            var sb = StringBuilderPool.Shared.Get();
            try
            {
                foreach (char c in userEntry)
                {
                    if (c.IsUserEntryForbiddenCharacter()) continue;
                    else sb.Append(c);
                }
                return sb.ToString();
            }
            finally
            {
                StringBuilderPool.Shared.Return(sb);
            }
        }

        /// <summary>
        /// Delegate for RetryHelper function.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <returns>Returns the method wanted result.</returns>
        public delegate T RetryHelperDelegate<T>();

        /// <summary>
        /// Delegate for RetryHelper function.
        /// </summary>
        public delegate void RetryHelperOnFailedDelegate();
        
        /// <summary>
        /// Helper to retry method after failure, cautious a 3 time repeat with 200ms between retry are made. If failed on all try an exception is launch.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="callback">Callback method to be retried.</param>
        /// <returns>Returns the method wanted result.</returns>
        public static T RetryHelper<T>(RetryHelperDelegate<T> callback)
        {
            return RetryHelper<T>(callback, null);
        }

        /// <summary>
        /// Helper to retry method after failure, cautious a 3 time repeat with 200ms between retry are made. If failed on all try an exception is launch.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="callback">Callback method to be retried.</param>
        /// <param name="onFailedCallback">Callback method when retry failed and not the last try. </param>
        /// <returns>Returns the method wanted result.</returns>
        public static T RetryHelper<T>(RetryHelperDelegate<T> callback, RetryHelperOnFailedDelegate onFailedCallback)
        {
            return RetryHelper<T>(callback, onFailedCallback, 3, 200);
        }

        /// <summary>
        /// Helper to retry method after failure, cautious a time repeat with x ms between retry are made.
        /// If failed on all try an exception is launch.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="callback">Callback method to be retried.</param>
        /// <param name="nbTry">Number of try.</param>
        /// <param name="onFailedCallback">Callback method when retry failed and not the last try. </param>
        /// <param name="waitTimeMs">Time to wait before a retry.</param>
        /// <returns>Returns the method wanted result.</returns>
        public static T RetryHelper<T>(RetryHelperDelegate<T> callback, RetryHelperOnFailedDelegate onFailedCallback, int nbTry, uint waitTimeMs)
        {
            // Checked before the NoRetry switch, so an invalid count throws even when retries are
            // disabled.
            if (nbTry < 1) throw new ArgumentOutOfRangeException(nameof(nbTry), "Must be >= 1");

            // With retries turned off the callback runs once and its exception reaches the caller
            // directly; nbTry and waitTimeMs are then unused apart from the range check.
            if (WorkflowConfiguration.NoRetry)
            {
                return callback();
            }

            // The loop makes nbTry guarded attempts and the call after it makes one more unguarded
            // one, so nbTry = 3 gives up to 4 calls and only the last failure reaches the caller.
            for (int i = nbTry; i > 0; i--)
            {
                try
                {
                    return callback();
                }
                catch (OutOfMemoryException ex)
                {
                    // Try to free memory
                    ReduceMemoryUsage(); 
                    // Call the on failed action if specified
                    CallInSilent_Try_WorkflowErrorAction(onFailedCallback, i);
                    // Wait if needed
                    if (WorkflowEngine.PlatformSpecific != null)
                    {
                        // Waiting and logging depend on the platform layer; without it, retries
                        // follow each other immediately.
                        WorkflowEngine.PlatformSpecific.Wait(waitTimeMs);
                        WorkflowEngine.PlatformSpecific.LogWarn(null, String.Format(CultureInfo.InvariantCulture, "Retry helper action #{0} failed.", i), ex);
                    }
                }
                catch (Exception ex)
                {
                    // Abort exceptions are rethrown at once so that cancelling a thread is not
                    // retried or delayed by the wait.
                    if (ReflectionExtensions.IsAbortException(ex)) throw;

                    // Call the on failed action if specified
                    CallInSilent_Try_WorkflowErrorAction(onFailedCallback, i);
                    // Wait if needed
                    if (WorkflowEngine.PlatformSpecific != null)
                    {
                        WorkflowEngine.PlatformSpecific.Wait(waitTimeMs);
                        // Under ASP.NET Core the failed attempt is not logged as a warning, only
                        // waited on.
                        if (!PlatformSpecificTools.IsAspNetCore)
                            WorkflowEngine.PlatformSpecific.LogWarn(null, String.Format(CultureInfo.InvariantCulture, "Retry helper action #{0} failed.", i), ex);
                    }
                }
            }
            // Reached only when every guarded attempt failed; any exception from this call
            // propagates.
            return callback();
        }

        /// <summary>
        /// Delegate for CallInSilent function.
        /// </summary>
        public delegate void CallInSilentDelegateNoReturn();

        [DebuggerHidden()]
        private static void CallInSilent_Try_WorkflowErrorAction(RetryHelperOnFailedDelegate onErrorAction, int attemptNumber)
        {
            // Failures of the callback are only logged, so a faulty failure handler never stops
            // the retry loop.
            try
            {
                if (onErrorAction != null)
                    onErrorAction();
            }
            catch (Exception ex)
            {
                if (WorkflowEngine.PlatformSpecific != null)
                    WorkflowEngine.PlatformSpecific.LogWarn(null, String.Format(CultureInfo.InvariantCulture, "CallInSilent action/callback #{0} failed.", attemptNumber), ex);
            }
        }

        /// <summary>
        /// Delegate for CallInSilent function.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <returns>Returns the method wanted result.</returns>
        public delegate T CallInSilentDelegate<T>();

        /// <summary>
        /// Run the action in 'silent' mode ie log error and don't throw it.
        /// If an exception occured (and won't be thrown, the action returns null).
        /// </summary>
        /// <typeparam name="T">Action return type.</typeparam>
        /// <param name="action">Action to run.</param>
        /// <param name="logError">
        /// If false, the error is logged with a warning level.
        /// If true, the error is logged with an error level.
        /// </param>
        /// <param name="workflowContext">Workflow context.</param>
        [DebuggerHidden()]
        public static T CallInSilent<T>(CallInSilentDelegate<T> action, bool logError,WorkflowContext workflowContext)
        {
            try
            {
                return action();
            }
            catch (Exception ex)
            {
                // Logging is wrapped too, so a failing logger cannot make this method throw.
                try
                {
                    if (logError)
                        LoggingTools.LogError("Error when running action in silent mode.", ex, false, workflowContext);
                    else
                        LoggingTools.LogWarn("Error when running action in silent mode.", ex, workflowContext);
                }
                catch (Exception ex2)
                {
                    ex2.IgnoreThisException();
                }

                // The caller cannot tell a failure from an action that really returned the default
                // value of T.
                return default(T);
            }
        }
        
        /// <summary>
        /// Run the action in 'silent' mode ie log error and don't throw it.
        /// If an exception occured (and won't be thrown, the action returns null).
        /// </summary>
        /// <param name="action">Action to run.</param>
        /// <param name="logError">
        /// If false, the error is logged with a warning level.
        /// If true, the error is logged with an error level.
        /// </param>
        /// <param name="workflowContext">Workflow context.</param>
        [DebuggerHidden()]
        public static void CallInSilent(CallInSilentDelegateNoReturn action, bool logError = false, WorkflowContext workflowContext = null)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                try
                {
                    if (logError) LoggingTools.LogError("Error when running action in silent mode.", ex, false, workflowContext);
                    else LoggingTools.LogWarn("Error when running action in silent mode.", ex, workflowContext);
                }
                catch (Exception ex2)
                {
                    ex2.IgnoreThisException();
                }
            }
        }
        #endregion

        #region String & object function

        /// <summary>
        /// Compute the math expression.
        /// </summary>
        /// <param name="expr">Math expression to compute.</param>
        /// <returns>Result.</returns>
        public static FlowNumeric Eval(string expr)
        {
            if (string.IsNullOrEmpty(expr)) return (FlowNumeric)0;

            // Simple character replace for decimal separator
            if (expr.Contains(",")) expr = expr.Replace(',', '.');

            // Use a simple DataTable compute
            DataTable dt = new DataTable()
            {
                Rows = { new object[0] },
                Columns = {
                    { "eval", typeof(decimal), expr }
                }
            };
            // The cast to decimal follows the column type declared above; the result is then
            // converted to FlowNumeric by the return type.
            return (decimal)dt.Rows[0]["eval"];
        }

        /// <summary>
        /// Convert string to some session proof string.
        /// </summary>
        /// <param name="data">Data to convert.</param>
        /// <returns>Returns the converted data.</returns>
        public static string ToUtf8GeneralCi(string data)
        {
            try
            {
                // The output is encrypted and Base64Url encoded, so it can be carried as text and
                // read back only through FromUtf8GeneralCi.
                return EncryptionTool.EncryptDefaultDataProtectionPurpose_Base64UrlEncoding(data);
            }
            catch (OutOfMemoryException ex)
            {
                // On memory exhaustion the input is returned as it came, not encrypted.
                ex.IgnoreThisException();
                return data;
            }
        }

        /// <summary>
        /// Convert string to some session proof string.
        /// </summary>
        /// <param name="data">Data to convert.</param>
        /// <param name="workflowContext">Workflow context.</param>
        /// <returns>Returns the converted data.</returns>
        public static string ObjectToUtf8GeneralCi(object data, WorkflowContext workflowContext)
        {
            // The object is serialized to JSON first; ObjectFromUtf8GeneralCi reverses both steps
            // in the opposite order.
            return ToUtf8GeneralCi(JsonTools.Serialize(data, workflowContext));
        }

        /// <summary>
        /// Convert session proof string to normal string.
        /// </summary>
        /// <param name="data">Data to convert.</param>
        /// <returns>Returns the converted data.</returns>
        public static string FromUtf8GeneralCi(string data)
        {
            return EncryptionTool.DecryptDefaultDataProtectionPurpose_Base64UrlEncoding(data);
        }

        /// <summary>
        /// Convert session proof string to normal string.
        /// </summary>
        /// <typeparam name="T">Function return type.</typeparam>
        /// <param name="data">Data to convert.</param>
        /// <param name="workflowContext">Workflow context.</param>
        /// <returns>Returns the converted data.</returns>
        public static T ObjectFromUtf8GeneralCi<T>(string data, WorkflowContext workflowContext)
        {
            // Decrypts before deserializing, the reverse of ObjectToUtf8GeneralCi.
            return JsonTools.Deserialize<T>(FromUtf8GeneralCi(data), workflowContext);
        }
        #endregion
    }
}
