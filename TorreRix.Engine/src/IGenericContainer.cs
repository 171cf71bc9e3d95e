/*
 * A sizable graphical container with a string background color stored as an XML attribute.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	public interface IGenericContainer : ISizableControl, IGraphicalContainer
	{
		[XmlAttribute()]
		string BackgroundColor
		{
			get;
			set;
		}
	}
}
