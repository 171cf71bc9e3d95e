using TorreRix.Engine.RequestAndOperation;

namespace TorreRix.Engine
{
    public partial class CloneableFrame
    {
        /// <summary>
        /// Stores a typed value (a list, a count) under the element, with the element's type checks.
        /// </summary>
        internal void SetValue<T>(ElementMetierEnum metier, T val)
        {
            Set(metier, (object) val);
        }
    }

    public sealed partial class Frame
    {
        /// <summary>
        /// Records scanned entities on the current frame: they become its last entities and the
        /// frame's action on them is compiled into an operation of the frame, sent at once when
        /// asked (otherwise with the transaction).
        /// </summary>
        internal static void AddEntities(WorkflowContext context, IEntities entities, bool sendImmediately)
        {
            var frame = context.GetCurrentFrame();
            frame.SetEntities(entities);
            var operation = new Operation(context);
            operation.Entities.Add(entities);
            operation.ApplyActions(context);
            if (operation.CompiledRequestList.Count > 0)
                frame.Operations.Add(operation);
            if (sendImmediately)
                frame.FlushOperations(context);
        }
    }
}

namespace TorreRix.Engine
{
    public sealed partial class Frame
    {
        /// <summary>
        /// A stand-alone frame (no sort index).
        /// </summary>
        internal Frame(ActionARealiserEnum actionARealiserEnum, SensActionARealiserEnum sensActionARealiserEnum)
            : this(actionARealiserEnum, sensActionARealiserEnum, 0)
        {
        }
    }
}

namespace TorreRix.Engine.RequestAndOperation
{
    public sealed partial class Operation
    {
        /// <summary>
        /// Undoes the operation of a failed local transaction: its requests are dropped and it
        /// leaves the current frame, so nothing of it is sent.
        /// </summary>
        internal void Revert(WorkflowContext context)
        {
            CompiledRequestList?.Clear();
            context.GetCurrentFrame()?.Operations.Remove(this);
        }
    }
}

namespace TorreRix.Engine
{
    public partial class WorkflowResponse
    {
        internal bool IsNotSucceeded() => !Succeeded;
    }
}
