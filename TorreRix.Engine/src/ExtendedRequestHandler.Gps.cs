internal sealed partial class ExtendedRequestHandler
{
    /// <summary>
    /// The positions come from the terminal's own GPS (the workflow turns it on: DispatchGeoloc.ActiverGPS).
    /// </summary>
    internal static bool IsPositionSourceRealGpsSource(TorreRix.Engine.WorkflowContext context)
    {
        return context.Engine.Options.DispatchGeoloc.ActiverGPS;
    }
}
