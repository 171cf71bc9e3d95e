/*
 * Holds at most one cache context entry per request API destination in a concurrent dictionary
 * keyed by that destination.
 */
using System.Collections.Concurrent;
using TorreRix.Engine;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core.Attributes.SessionPreservation;

[SessionObject]
internal sealed partial class SessionCacheContextStore
{
    /// <summary>
    /// Stores memory object
    /// </summary>
    private ConcurrentDictionary<RequestApiDestinationEnum, SessionCacheContextEntry> _memoryObject;

    internal SessionCacheContextStore()
    {
        // The dictionary starts empty, so no destination has an entry at construction.
        _memoryObject = new ConcurrentDictionary<RequestApiDestinationEnum, SessionCacheContextEntry>();
    }
}
