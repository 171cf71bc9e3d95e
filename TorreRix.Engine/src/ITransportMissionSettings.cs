/*
 * Pairs a string TransportIds with a bool ApplyOnMissionBeingCreated. It shares TransportIds with
 * ITransportSelector, so one property can serve both.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;

internal interface ITransportMissionSettings
{
    string TransportIds { get; set; }

    bool ApplyOnMissionBeingCreated { get; set; }
}
