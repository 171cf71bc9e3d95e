/*
 * Height settings as XML attributes: fixed height and percent as strings, and auto height as a
 * bool.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	public interface ISizableControl
	{
		[XmlAttribute()]
		string FixedHeight
		{
			get;
			set;
		}

		[XmlAttribute()]
		string HeightPercent
		{
			get;
			set;
		}

		[XmlAttribute()]
		bool AutoHeight
		{
			get;
			set;
		}
	}
}
