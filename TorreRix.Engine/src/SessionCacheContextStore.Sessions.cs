using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;

/// <summary>
/// The engine's sessions, one per API the workflow signs in to: a driver (DispatchMobile), a user
/// (DispatchUser, DispatchQuai) or an orderer (DispatchOrderer, DispatchWeb). A session is made the
/// first time its API is asked for.
/// </summary>
internal sealed partial class SessionCacheContextStore
{
    private bool continueRequested;

    /// <summary>
    /// Starts the engine with no session.
    /// </summary>
    internal void Load()
    {
        _memoryObject.Clear();
    }

    /// <summary>
    /// The session of an API, made on first use.
    /// </summary>
    internal ISessionCacheContext GetSession(RequestApiDestinationEnum destination)
    {
        return _memoryObject.GetOrAdd(destination, d => new SessionCacheContextEntry { SessionCacheContext = CreateSession(d) }).SessionCacheContext;
    }

    private static ISessionCacheContext CreateSession(RequestApiDestinationEnum destination)
    {
        switch (destination)
        {
            case RequestApiDestinationEnum.DispatchUser:
            case RequestApiDestinationEnum.DispatchQuai:
                return new UserContext();
            case RequestApiDestinationEnum.DispatchOrderer:
            case RequestApiDestinationEnum.DispatchWeb:
                return new OrdererContext();
            default:
                return new DriverContext();
        }
    }

    /// <summary>
    /// The session of an API when it exists; otherwise a fresh one that is not kept (not signed
    /// in), so asking does not add the API to the engine's sessions.
    /// </summary>
    internal ISessionCacheContext GetApi(RequestApiDestinationEnum destination)
    {
        SessionCacheContextEntry entry;
        return _memoryObject.TryGetValue(destination, out entry) && entry.SessionCacheContext != null ? entry.SessionCacheContext : CreateSession(destination);
    }

    internal ISessionCacheContext GetCurrentApiServer(RequestApiDestinationEnum destination) => GetSession(destination);

    internal ISessionCacheContext GetRestClient(RequestApiDestinationEnum destination) => GetSession(destination);

    internal ISessionCacheContext GetWebsiteCompanySession(RequestApiDestinationEnum destination) => GetSession(destination);

    internal ISessionCacheContext GetRequesterConnection(RequestApiDestinationEnum destination) => GetSession(destination);

    internal ISessionCacheContext GetApiAccessToken(RequestApiDestinationEnum destination) => GetSession(destination);

    /// <summary>
    /// The APIs the engine has a session for.
    /// </summary>
    internal List<RequestApiDestinationEnum> GetRequestApiDestinations() => _memoryObject.Keys.ToList();

    internal List<ISessionCacheContext> ListAllSessionsCacheItems() => _memoryObject.Values.Select(e => e.SessionCacheContext).Where(c => c != null).ToList();

    internal List<ISessionCacheContext> GetSessionCacheContexts(WorkflowContext workflowContext) => ListAllSessionsCacheItems();

    internal bool IsUserLogged() => ListAllSessionsCacheItems().Any(c => c.IsLogged);

    internal bool IsLoggedIn() => IsUserLogged();

    /// <summary>
    /// Positions may be kept only while no signed-in session asks for privacy.
    /// </summary>
    internal bool IsTrackingAllowed() => !ListAllSessionsCacheItems().Any(c => c.IsLogged && c.GeolocationPrivacyMode);

    /// <summary>
    /// Requests to the servers need a signed-in session.
    /// </summary>
    internal bool IsRequestAllowed(WorkflowContext workflowContext) => IsUserLogged();

    internal bool IsReady() => IsUserLogged();

    internal bool IsContinueRequested() => continueRequested;

    /// <summary>
    /// Stops the session's work when the application closes: nothing is continued afterwards.
    /// </summary>
    internal void StopQueue(WorkflowContext workflowContext)
    {
        continueRequested = false;
        foreach (var session in ListAllSessionsCacheItems())
            session.ClearTemporaryCache(workflowContext);
    }

    /// <summary>
    /// Drops the cached data of every session (it is downloaded again).
    /// </summary>
    internal void RefreshCachedData(WorkflowContext workflowContext)
    {
        foreach (var session in ListAllSessionsCacheItems())
            session.ClearTemporaryCache(workflowContext);
    }

    /// <summary>
    /// Clears the session of an API.
    /// </summary>
    internal void SignOut(RequestApiDestinationEnum destination, WorkflowContext workflowContext)
    {
        SessionCacheContextEntry entry;
        if (_memoryObject.TryGetValue(destination, out entry) && entry.SessionCacheContext != null)
            entry.SessionCacheContext.Clear(workflowContext);
    }

    /// <summary>
    /// Background worker tick: each session does its periodic work.
    /// </summary>
    internal void OnWorkerTick(WorkflowContext workflowContext)
    {
        foreach (var session in ListAllSessionsCacheItems())
            session.OnWorkflowBackgroundWorkerTick(workflowContext);
    }

    /// <summary>
    /// After operations were sent: each session brings its local cache up to date.
    /// </summary>
    internal void OnOperationsSent(WorkflowContext workflowContext)
    {
        foreach (var session in ListAllSessionsCacheItems())
            session.SynchronizeLocalCacheAfterSendingOperations(workflowContext);
    }

    /// <summary>
    /// After the user worked with no screen left: each session brings its local cache up to date.
    /// </summary>
    internal void OnNoScreenLeft(WorkflowContext workflowContext)
    {
        foreach (var session in ListAllSessionsCacheItems())
            session.SynchronizeLocalCacheAfterUserWorking(workflowContext);
    }

    /// <summary>
    /// The sessions, for a saved state.
    /// </summary>
    internal FlowDictionary<RequestApiDestinationEnum, SessionCacheContextEntry> GetItems()
    {
        var items = new FlowDictionary<RequestApiDestinationEnum, SessionCacheContextEntry>();
        foreach (var pair in _memoryObject)
            items[pair.Key] = pair.Value;
        return items;
    }

    /// <summary>
    /// The sessions of a restored state replace the current ones.
    /// </summary>
    internal void ApplyItems(FlowDictionary<RequestApiDestinationEnum, SessionCacheContextEntry> items)
    {
        foreach (var pair in items)
            _memoryObject[pair.Key] = pair.Value;
    }
}
