using TorreRix.Engine;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;

internal static partial class HandlerRegistry2
{
    /// <summary>
    /// Keeps a scan whose barcode could not be decoded: a package entity holding the raw barcode
    /// is recorded as an operation of the given frame (the current one when null), in a copy of
    /// the context so the caller's current frame is left unchanged.
    /// </summary>
    internal static void SaveBarcodeInNewWorkflow(WorkflowContext context, string barcode, Frame frame)
    {
        var workflowContext = new WorkflowContext(context);
        if (frame != null)
        {
            workflowContext.SetCurrentFrame(frame);
        }
        var entities = new DispatchMobileEntities(context.Engine) { BarcodeRaw = barcode, IsScan = true };
        Frame.AddEntities(workflowContext, entities, context.SendsOperationsImmediately);
    }
}
