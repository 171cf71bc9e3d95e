/*
 * Builds the handler registry once, in the static constructor: one string key maps to
 * HandleRequest.
 */
using System.Collections.Generic;
using TorreRix.Engine.Core;

internal static partial class HandlerRegistry3
{
    internal static readonly FlowDictionary<string, DestinationHandlerRegistry.HandlerDelegate> Handlers;

    static HandlerRegistry3()
    {
        // The map is filled in a local and assigned to Handlers only after the entry is added.
        var handlers = new FlowDictionary<string, DestinationHandlerRegistry.HandlerDelegate>();
        ((Dictionary<string, DestinationHandlerRegistry.HandlerDelegate>)handlers).Add(StreamStateHolder.GetString(-2037944472), new DestinationHandlerRegistry.HandlerDelegate(HandleRequest));
        Handlers = handlers;
    }
}
