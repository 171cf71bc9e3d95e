using System.Linq;
using TorreRix.Engine.Interfaces;

namespace TorreRix.Engine.RequestAndOperation
{
    public sealed partial class Operation
    {
        /// <summary>
        /// Whether the operation stays prepared once an entity is taken out of it: only while it
        /// still has requests to send.
        /// </summary>
        internal bool CalculNewStatus(WorkflowContext context)
        {
            return Prepared && CompiledRequestList.Count > 0;
        }

        /// <summary>
        /// Takes a cancelled entity out of the operation: the requests the action compiles for that
        /// entity (compiled again on a scratch operation) are dropped from this one's list, and the
        /// operation gets its new prepared state. An operation that never held it keeps its list.
        /// </summary>
        internal void RemoveEntity(WorkflowContext context, IEntities entity, ActionARealiserEnum actionARealiser, bool prepared)
        {
            if (actionARealiser != ActionARealiserEnum.NonDefini)
            {
                var scratch = new Operation(context);
                scratch.ProcessEntity(context, entity, actionARealiser, ResolveRequestApiDestination(context));
                CompiledRequestList.RemoveAll(r => scratch.CompiledRequestList.Any(s => s.Method == r.Method && s.JsonRequest == r.JsonRequest));
            }
            Prepared = prepared && CompiledRequestList.Count > 0;
        }
    }
}
