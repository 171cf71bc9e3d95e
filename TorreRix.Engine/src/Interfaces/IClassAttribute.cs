using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces
{
	/// <summary>
	/// Interface utilisée pour gérer l'attribut "class"
	/// </summary>
	public interface IClassAttribute
	{
		/// <summary>
		/// Attribut de classe qui permet d'identifier plusieurs contrôles
		/// </summary>
		[XmlAttribute]
		string Class { get; set; }
	}
}
