/*
 * Get-only list property: callers can't swap the list through this interface but can still add or
 * remove its items.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

internal interface IActionsHolder
{
    System.Collections.Generic.List<ProcessAction> Actions { get; }
}
