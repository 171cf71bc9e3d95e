/*
 * Margins as XML attributes: a MarginAll string plus four int sides, each omitted from XML when it
 * is at its default.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine
{
	public interface IMarginControl
	{
        [XmlAttribute()]
		[DefaultValue("")]
		string MarginAll
		{
			get;
			set;
		}

		[XmlAttribute()]
		[DefaultValue(0)]
		int MarginTop
		{
			get;
			set;
		}

		[XmlAttribute()]
		[DefaultValue(0)]
		int MarginRight
		{
			get;
			set;
		}

		[XmlAttribute()]
		[DefaultValue(0)]
		int MarginBottom
		{
			get;
			set;
		}

		[XmlAttribute()]
		[DefaultValue(0)]
		int MarginLeft
		{
			get;
			set;
		}

	    /// <summary>
	    /// XmlSerializer and Json.NET call these ShouldSerialize methods to decide whether each
	    /// side is written.
	    /// </summary>
	    bool ShouldSerializeMarginTop();
	    bool ShouldSerializeMarginRight();
	    bool ShouldSerializeMarginBottom();
	    bool ShouldSerializeMarginLeft();
	}
}
