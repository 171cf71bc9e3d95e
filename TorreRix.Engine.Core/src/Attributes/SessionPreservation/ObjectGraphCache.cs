using System.Collections.Concurrent;

namespace TorreRix.Engine.Core.Attributes.SessionPreservation
{
    /// <summary>
    /// A screen's store of objects by key.
    /// </summary>
    public sealed class ObjectGraphCache : ConcurrentDictionary<string, object>
    {
    }
}
