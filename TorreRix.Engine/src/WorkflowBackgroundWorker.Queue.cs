using System;
using TorreRix.Engine.RequestAndOperation;

namespace TorreRix.Engine
{
    public abstract partial class WorkflowBackgroundWorker
    {
        /// <summary>
        /// Operations are sent by their order value ...
        /// </summary>
        private static int GetOperationOrder(Operation operation) => operation.SortOrder;

        /// <summary>
        /// ... then by the date they were made.
        /// </summary>
        private static DateTime GetOperationDate(Operation operation) => operation.InsertionDateUtc;

        /// <summary>
        /// A request the worker drops before sending: it has no route to be sent to.
        /// </summary>
        private static bool IsCompiledRequestInGoodState(CompiledRequest request) => request != null && string.IsNullOrWhiteSpace(request.Method);

        /// <summary>
        /// A screen of a removed engine gives up its suspended processes and stops its workers.
        /// </summary>
        private static void ReleaseScreen(string screenId, WorkflowScreen screen)
        {
            foreach (var worker in screen.GetBackgroundWorkers())
                worker.StopCurrent();
            screen.ClearWorkers();
        }
    }
}
