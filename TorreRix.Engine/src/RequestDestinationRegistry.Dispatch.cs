using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.RequestAndOperation;

internal static partial class RequestDestinationRegistry
{
    /// <summary>
    /// Before operations are stored (WorkflowBackgroundWorker.SaveOperations), each compiled request
    /// goes to the handler its API's table holds under the request's method, when there is one.
    /// </summary>
    internal static void PrepareOperations(List<Operation> operations, WorkflowContext context)
    {
        foreach (var operation in operations)
        {
            foreach (var request in operation.CompiledRequestList ?? new List<CompiledRequest>())
            {
                FlowDictionary<string, RequestHandler> handlers;
                RequestHandler handler;
                if (request.Method != null && Destinations.TryGetValue(request.RequestApiDestination, out handlers) && handlers.TryGetValue(request.Method, out handler))
                    handler(request, context);
            }
        }
    }
}
