/*
 * The auto-width setting is kept as a raw string XML attribute hidden from editors, with a
 * read-only bool form excluded from XML and JSON.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using Newtonsoft.Json;

namespace TorreRix.Engine
{
	public interface IAutoWidth
	{
		[XmlAttribute()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		string AutoWidth
		{
			get;
			set;
		}

        [XmlIgnore()]
        [JsonIgnore()]
        bool ComputedAutoWidth
        {
            get;
        }
 	}
}
