/*
 * Contract for an object that exposes an OnCompile string, marked for serialization as an XML
 * attribute.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Core.Interfaces
{
    public interface ICompilationHandling
    {
        [XmlAttribute]
        string OnCompile { get; set; }
    }
}
