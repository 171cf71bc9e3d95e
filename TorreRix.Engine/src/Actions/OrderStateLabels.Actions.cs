using TorreRix.Engine;

internal static partial class OrderStateLabels
{
    /// <summary>
    /// Gives target every transport load option of source (ITransportLoadOptions), as a download
    /// folded into Alerting keeps its settings.
    /// </summary>
    internal static void CopyLoadOptions(ITransportLoadOptions source, ITransportLoadOptions target, WorkflowContext context)
    {
        ReflectionExtensions.CopyAllProperties(source, target, context);
    }
}
