/*
 * One settable RequestApiDestinationEnum. Implementing properties need their own XmlAttribute,
 * because member attributes are not inherited from interfaces.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

internal interface IApiDestinationHolder
{
    [XmlAttribute]
    RequestApiDestinationEnum Api { get; set; }
}
