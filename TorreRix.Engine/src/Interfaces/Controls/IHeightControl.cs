/*
 * Declares height as raw strings, FixedHeight and HeightPercent, written as XML attributes and
 * hidden from editor completion, each paired with a nullable int computed form.
 */
using Newtonsoft.Json;
using System.ComponentModel; 
using System.Xml.Serialization; 
 
namespace TorreRix.Engine.Interfaces.Controls 
{ 
    public interface IHeightControl 
    { 
        [XmlAttribute] 
        [EditorBrowsable(EditorBrowsableState.Never)] 
        string FixedHeight { get; set; } 
 
        /// <summary>
        /// Excluded from both XML and JSON, so only the FixedHeight string is stored.
        /// </summary>
        [XmlIgnore] 
        [JsonIgnore] 
        int? ComputedFixedHeight { get; } 
 
        [XmlAttribute] 
        [EditorBrowsable(EditorBrowsableState.Never)] 
        string HeightPercent { get; set; } 
 
        [XmlIgnore] 
        [JsonIgnore] 
        int? ComputedHeightPercent { get; } 
        /// <summary>
        /// AutoHeight is a plain bool attribute with no computed counterpart.
        /// </summary>
        [XmlAttribute]
        bool AutoHeight { get; set; }
 
    } 
}
