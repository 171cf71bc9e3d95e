using System.Xml.Serialization;

namespace TorreRix.Engine
{
	/// <summary>
	/// Provides a metadatum to the respective workflow definition which files need to be merged in the runtime.
	/// </summary>
	[XmlRoot("Include", Namespace = "", IsNullable = false)]
	public sealed class Include
	{
		/// <summary>
		/// Written as an attribute, e.g. &lt;Include Path="..."/&gt;.
		/// </summary>
		[XmlAttribute]
		public string Path { get; set; }
	}
}
