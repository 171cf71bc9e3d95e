/*
 * Settings serialized as XML attributes: a business object value, two event strings and an append
 * flag. XmlSerializer leaves the append flag out of the XML when it equals its false default.
 */
using System.ComponentModel;
using System.Xml.Serialization;

internal interface IXmlAttributedSettings
{
    [XmlAttribute]
    string BusinessObjectValue { get; set; }

    [XmlAttribute]
    string OnControlValueValidated { get; set; }

    [XmlAttribute]
    string OnControlValueFormatError { get; set; }

    [XmlAttribute]
    [DefaultValue(false)]
    bool AppendBusinessObjectValues { get; set; }
}
