using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Controls
{
  /// <summary>
  /// Interface that Controls implement to get borders rendered by the Javascript layer.
  /// </summary>
  public interface IBorderControl
  {
    /// <summary>The color of the border.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlAttribute]
    string BorderColor { get; set; }

    /// <summary>Border's color as an integer in the form 0xAARRGGBB</summary>
    [JsonIgnore]
    [XmlIgnore]
    int? ComputedBorderColor { get; }

    /// <summary>Border's width in pixels</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlAttribute]
    string BorderWidth { get; set; }

    /// <summary>Border's width in pixels</summary>
    [JsonIgnore]
    [XmlIgnore]
    int ComputedBorderWidth { get; }
  }
}
