/*
 * Declares one bool, FloatingContent, serialized as an XML attribute rather than as a child
 * element.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Controls 
{
    public interface IFloatingContentContainer
    {
        [XmlAttribute] bool FloatingContent { get; set; }
    }
}
