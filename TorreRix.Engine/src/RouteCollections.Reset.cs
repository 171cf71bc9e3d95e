internal sealed partial class RouteCollections
{
    /// <summary>
    /// Forgets every tracked stop, task and event.
    /// </summary>
    internal void Clear()
    {
        Stops.Clear();
        Tasks.Clear();
        Events.Clear();
    }

    /// <summary>
    /// Starts tracking again from nothing (a state switch).
    /// </summary>
    internal void Reset() => Clear();
}
