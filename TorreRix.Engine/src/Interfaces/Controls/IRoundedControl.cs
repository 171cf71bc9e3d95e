/*
 * BorderRadius is the serialized string; ComputedBorderRadius, ignored by XML and JSON, is a
 * non-nullable int, unlike the nullable computed sizes elsewhere.
 */
using Newtonsoft.Json;
using System.ComponentModel; 
using System.Xml.Serialization; 
 
namespace TorreRix.Engine.Interfaces.Controls 
{ 
    public interface IRoundedControl 
    { 
        [XmlAttribute] 
        [EditorBrowsable(EditorBrowsableState.Never)] 
        string BorderRadius { get; set; } 
 
        [XmlIgnore] 
        [JsonIgnore] 
        int ComputedBorderRadius { get; } 
    } 
}
