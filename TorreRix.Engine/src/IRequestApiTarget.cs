/*
 * Declares the same Api member as IApiDestinationHolder, so one public property satisfies both
 * interfaces.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

internal interface IRequestApiTarget
{
    [XmlAttribute]
    RequestApiDestinationEnum Api { get; set; }
}
