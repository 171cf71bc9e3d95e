using System.Collections.Generic;
using TorreRix.Engine.RequestAndOperation;

namespace TorreRix.Engine
{
    /// <summary>
    /// Hands a frame's operations to the engine's background worker, which stores them and sends
    /// them to the servers on its next ticks.
    /// </summary>
    internal static class ShipmentHandlerRegistry
    {
        internal static void Send(WorkflowContext context, List<Operation> operations)
        {
            context.Engine.Worker.SaveOperations(operations, context);
        }
    }
}
