using TorreRix.Engine;

/// <summary>
/// The route of a request as IRequestHandler takes it.
/// </summary>
internal static class RouteBuilder
{
    /// <summary>
    /// Builds the request object for a context.
    /// </summary>
    internal delegate object RequestContext(WorkflowContext context);
}
