/*
 * Bordered group box whose box shadow is a hidden raw string XML attribute, with a bool form
 * excluded from XML and JSON.
 */
using System.ComponentModel;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	public interface IGroupBoxContainer : IBorderControl
	{
		[XmlAttribute()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		string BoxShadow
		{
			get;
			set;
		}

        [XmlIgnore()]
        [JsonIgnore()]
        bool ComputedBoxShadow
        {
            get;
        }
    }
}
