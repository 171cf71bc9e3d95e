/*
 * Declares an XML-serializable popup template holding four string settings read from same-named
 * XML attributes, with no overrides of WorkflowTemplateAbstract.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchConnect
{
	[XmlType("TemplatePopupSousEtat", Namespace = "")]
	public class TemplatePopupSousEtat : WorkflowTemplateAbstract
	{
		[XmlAttribute]
		public string FormClass { get; set; }

		[XmlAttribute]
		public string ActionApresApplication { get; set; }

		[XmlAttribute]
		public string ActionAvantFermetureModale { get; set; }

		[XmlAttribute]
		public string ActionApresFermetureModale { get; set; }
	}
}
