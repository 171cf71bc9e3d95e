/*
 * Single settable TransportIds string. ITransportMissionSettings declares the same member, so one
 * property can serve both.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface ITransportSelector
{
    string TransportIds { get; set; }
}
