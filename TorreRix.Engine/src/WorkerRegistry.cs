using System;

namespace TorreRix.Engine
{
    /// <summary>
    /// The one background worker the engines share: the platform registers its worker type, the
    /// first engine that runs creates and starts it, each engine is added to it and removed on
    /// stop, and it stops with the last one.
    /// </summary>
    internal static class WorkerRegistry
    {
        private static readonly object Sync = new object();
        private static Func<WorkflowBackgroundWorker> factory;
        private static WorkflowBackgroundWorker worker;

        internal static void RegisterWorkerType<TWorkerType>() where TWorkerType : WorkflowBackgroundWorker, new()
        {
            lock (Sync)
                factory = () => new TWorkerType();
        }

        /// <summary>
        /// Adds the context's engine to the shared worker (created on first use) and starts it.
        /// </summary>
        internal static void StartWorker(WorkflowContext context)
        {
            WorkflowBackgroundWorker current;
            lock (Sync)
            {
                if (worker == null)
                {
                    if (factory == null)
                        throw new InvalidOperationException("No background worker type is registered.");
                    worker = factory();
                }

                current = worker;
            }

            current.AddEngine(context.Engine);
            context.Engine.Worker = current;
            current.LoadAndStart(context);
        }

        /// <summary>
        /// Removes the context's engine from the worker; the worker stops when no engine is left.
        /// </summary>
        internal static void StopWorkers(WorkflowContext context)
        {
            var current = context.Engine.Worker ?? worker;
            if (current == null)
                return;
            current.RemoveEngine(context.Engine);
            context.Engine.Worker = null;
            if (current.GetEngineCount() == 0)
                current.StopRunning();
        }

        internal static void StopAll()
        {
            worker?.StopRunning();
        }

        /// <summary>
        /// The number of engines the worker serves.
        /// </summary>
        internal static int GetPoolSize()
        {
            var current = worker;
            return current == null ? 0 : current.GetEngineCount();
        }

        /// <summary>
        /// Drops the actions queued for the context's engine.
        /// </summary>
        internal static void PurgeQueue(WorkflowContext context)
        {
            WorkflowBackgroundWorker.ClearActions(context);
        }
    }
}
