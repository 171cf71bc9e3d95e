/*
 * Exposes one shared route table keyed by string, holding FieldMapper.FieldResolver values.
 */
using System.Collections.Generic;

internal static class DispatchRoutes
{
    internal static readonly Dictionary<string, FieldMapper.FieldResolver> RouteTable;
}
