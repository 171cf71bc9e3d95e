/*
 * Groups three lists created empty at construction; readonly fixes the list references, but their
 * contents may still change.
 */
using System.Collections.Generic;

internal sealed partial class RouteCollections
{
    internal readonly List<IToolBarButtons> Stops = new List<IToolBarButtons>();
    internal readonly List<IToolBarHost> Tasks = new List<IToolBarHost>();
    internal readonly List<IMessageNotifier> Events = new List<IMessageNotifier>();

    public RouteCollections()
    {
    }
}
