/*
 * Mandatory is a raw string attribute hidden from editors; ComputedMandatory is its bool form and
 * is never serialized.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine
{
	public interface IOptionalValueControl
	{
		[XmlAttribute()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		string Mandatory
		{
			get;
			set;
		}

		[XmlIgnore()]
		[JsonIgnore()]
		bool ComputedMandatory
		{
			get;
		}
	}
}
