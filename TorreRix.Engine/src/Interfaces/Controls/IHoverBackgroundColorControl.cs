/*
 * Adds a hover color to IBackgroundColorControl: HoverBackgroundColor is the serialized string,
 * and ComputedHoverBackgroundColor, kept out of XML and JSON, is its nullable int form.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Controls
{
    public interface IHoverBackgroundColorControl : IBackgroundColorControl
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        string HoverBackgroundColor { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        int? ComputedHoverBackgroundColor { get; }

    }
}
