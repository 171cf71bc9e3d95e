using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace TorreRix.Engine
{
    /// <summary>
    /// The actions an engine runs in the background under a wait token (Instruction.WaitToken):
    /// a WaitTask action finds one by its token, waits for it and takes its response.
    /// </summary>
    internal sealed class DispatchService
    {
        private readonly ConcurrentDictionary<string, DispatchTask> tasks = new ConcurrentDictionary<string, DispatchTask>(StringComparer.Ordinal);

        /// <summary>
        /// Starts run in the background under token (a task already under that token is replaced).
        /// </summary>
        internal DispatchTask Start(string token, Func<IWorkflowResponse> run)
        {
            var task = new DispatchTask(Task.Run(run));
            tasks[token] = task;
            return task;
        }

        internal DispatchTask Find(string token)
        {
            DispatchTask task;
            return token != null && tasks.TryGetValue(token, out task) ? task : null;
        }

        internal void Remove(string token)
        {
            DispatchTask task;
            if (token != null)
                tasks.TryRemove(token, out task);
        }

        /// <summary>
        /// Forgets every task (the engine is disposed); running ones end on their own.
        /// </summary>
        internal void Stop()
        {
            tasks.Clear();
        }

        internal sealed class DispatchTask
        {
            private readonly Task<IWorkflowResponse> task;

            internal DispatchTask(Task<IWorkflowResponse> task)
            {
                this.task = task;
            }

            /// <summary>
            /// The action's response, or null while it runs.
            /// </summary>
            internal IWorkflowResponse Response { get; private set; }

            /// <summary>
            /// Waits for the action to end and takes its response (a failure if it threw).
            /// </summary>
            internal void CheckResult()
            {
                try
                {
                    Response = task.GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    Response = new WorkflowResponse(ex);
                }
            }

            internal IWorkflowResponse GetStandardResponse()
            {
                return Response ?? new WorkflowResponse(true);
            }
        }
    }
}
