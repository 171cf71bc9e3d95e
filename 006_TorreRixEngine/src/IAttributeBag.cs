#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

/// <summary>
/// Four generic attributes, each serialized as an XML attribute.
/// </summary>
internal interface IAttributeBag
{
    [XmlAttribute]
    string FirstAttribute { get; set; }

    [XmlAttribute]
    string SecondAttribute { get; set; }

    [XmlAttribute]
    string ThirdAttribute { get; set; }

    [XmlAttribute]
    string FourthAttribute { get; set; }
}
