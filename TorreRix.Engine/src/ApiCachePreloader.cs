using TorreRix.Engine;

/// <summary>
/// After sign-in (WorkflowEngine.PreloadApiData), makes the session of the credential type's API
/// ready before its first request (the session is made now rather than on the first request; its
/// data is left as it is).
/// </summary>
internal static class ApiCachePreloader
{
    internal static void PreloadDispatchMobileCache(WorkflowContext workflowContext) => Preload(RequestApiDestinationEnum.DispatchMobile, workflowContext);

    internal static void PreloadDispatchUserCache(WorkflowContext workflowContext) => Preload(RequestApiDestinationEnum.DispatchUser, workflowContext);

    internal static void PreloadDispatchOrdererCache(WorkflowContext workflowContext) => Preload(RequestApiDestinationEnum.DispatchOrderer, workflowContext);

    private static void Preload(RequestApiDestinationEnum destination, WorkflowContext workflowContext)
    {
        workflowContext.Engine.GetLocalizationService().GetSession(destination);
    }
}
