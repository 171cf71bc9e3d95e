/*
 * Mirrors the height handling for width: FixedWidth and WidthPercent are string XML attributes
 * hidden from editor completion, each with a nullable int computed form kept out of serialization.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Controls
{
    public interface IWidthControl
    {
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        string FixedWidth { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        int? ComputedWidth { get; }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        string WidthPercent { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        int? ComputedWidthPercent { get; }
    }
}
