/*
 * Sealed, non-partial class with two private fields, a string and a SortDirectionEnum, and no
 * members that expose them.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core.API;

internal sealed class SortCriteria
{
    private string _sortableElement;
    private SortDirectionEnum _order;
}
