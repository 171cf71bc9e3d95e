using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;

/// <summary>
/// Opens and closes the frames of transactions (BeginTransaction, EndTransaction, CancelTransaction,
/// ResetTransactions). The screen keeps its frames as a stack (WorkflowContexts.Frames, the last is
/// current). Closing a transaction compiles its action on its entities into an operation
/// (Operation.ApplyActions, through ActionRealiserRegistry3): an inner transaction hands its
/// operations to its parent, the outermost one (or one asked to send immediately) saves them in the
/// background worker's queue, which sends them.
/// </summary>
internal static class FrameInitializer
{
    internal static IWorkflowResponse<Frame> CreateFrameFromBeginAction(WorkflowContext context, ActionARealiserEnum action, SensActionARealiserEnum applyOn, bool disableInheritance, int sortIndex)
    {
        var parent = context.GetCurrentFrame() ?? context.Screen.BuildFrame(context);
        if (Frames(context).Count == 0)
        {
            Frames(context).Add(parent);
        }

        // IdemParent takes the action of the enclosing frame.
        var realiser = action == ActionARealiserEnum.IdemParent ? parent.ActionARealiser : action;
        var frame = disableInheritance ? new Frame(realiser, applyOn, sortIndex) : parent.CreateFrame(realiser, applyOn, sortIndex, context);
        frame.ParentFrame = parent;
        frame.Index = parent.Index + 1;
        Frames(context).Add(frame);
        return new WorkflowResponse<Frame> { Succeeded = true, Data = frame };
    }

    /// <summary>
    /// Compiles the current frame's action into an operation and closes the frame; Data is the
    /// frame that becomes current.
    /// </summary>
    internal static WorkflowResponse<Frame> EndActionTransaction(WorkflowContext context, bool sendImmediately)
    {
        var frame = context.GetCurrentFrame();
        // Scanned entities were compiled as they came (Frame.AddEntities, operations of this
        // frame's index); otherwise the frame's last entities (or the step alone) are compiled now.
        // Operations handed up by inner transactions carry their own frame's index.
        if (!frame.Operations.Any(o => o.Index == frame.Index))
        {
            var operation = new Operation(context);
            if (frame.GetEntities() != null)
            {
                operation.Entities.Add(frame.GetEntities());
            }

            operation.ApplyActions(context);
            if (operation.CompiledRequestList.Count > 0)
            {
                frame.Operations.Add(operation);
            }
        }

        var parent = frame.ParentFrame;
        if (sendImmediately || (bool)frame.SendTransactionImmediately || parent == null || !parent.IsChained)
        {
            frame.FlushOperations(context);
        }
        else
        {
            parent.Operations.AddRange(frame.Operations);
            frame.Operations.Clear();
        }

        return new WorkflowResponse<Frame> { Succeeded = true, Data = Close(context, frame) };
    }

    /// <summary>
    /// Cancels the current frame: its operations are dropped, nothing is sent.
    /// </summary>
    internal static IWorkflowResponse<Frame> EndActionFrame(WorkflowContext context)
    {
        var frame = context.GetCurrentFrame();
        frame.Operations.Clear();
        return new WorkflowResponse<Frame> { Succeeded = true, Data = Close(context, frame) };
    }

    /// <summary>
    /// Drops every open transaction frame: a new first frame becomes current.
    /// </summary>
    internal static IWorkflowResponse<Frame> CreateFrameFromDestination(WorkflowContext context)
    {
        var frames = Frames(context);
        frames.Clear();
        return new WorkflowResponse<Frame> { Succeeded = true, Data = context.Screen.BuildFrame(context) };
    }

    private static List<Frame> Frames(WorkflowContext context)
    {
        return context.Screen.WorkflowContexts.Frames ?? (context.Screen.WorkflowContexts.Frames = new List<Frame>());
    }

    private static Frame Close(WorkflowContext context, Frame frame)
    {
        Frames(context).Remove(frame);
        return frame.ParentFrame ?? context.Screen.BuildFrame(context);
    }
}

namespace TorreRix.Engine
{
    public partial class WorkflowScreen
    {
        /// <summary>
        /// A transaction frame is open above the first frame (FrameInitializer's stack).
        /// </summary>
        internal bool TransactionInProcess => HasMultipleFrames;

        /// <summary>
        /// An open transaction still has to be closed into its requests (EndTransaction CloseAllTransactions).
        /// </summary>
        internal bool CreateNewRequest => HasMultipleFrames;
    }
}
