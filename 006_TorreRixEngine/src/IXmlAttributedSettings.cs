using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// Each property is written as an XML attribute when serialised.
/// </summary>
internal interface IXmlAttributedSettings
{
    [XmlAttribute]
    string Code { get; set; }

    [XmlAttribute]
    string Label2 { get; set; }

    [XmlAttribute]
    string Reference { get; set; }

    /// <summary>
    /// A false value matches the declared default.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    bool IsEnabled { get; set; }
}
