using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Controls
{
  /// <summary>
  /// Control which can be given a background color
  /// </summary>
  public interface IBackgroundColorControl
  {
    /// <summary>Gets or sets the background color</summary>
    [XmlAttribute]
    string BackgroundColor { get; set; }

    /// <summary>
    /// Gets the background color as an integer value
    /// in the form 0xAARRGGBB
    /// </summary>
    [XmlIgnore]
    int? ComputedBackgroundColor { get; }
  }
}
