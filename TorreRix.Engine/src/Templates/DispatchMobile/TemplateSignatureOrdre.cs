/*
 * XML-serialized settings for the order signature screen.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType(Namespace = "")]
	public class TemplateSignatureOrdre : WorkflowTemplateAbstract
	{
		/// <summary>
		/// The serializer creates the object through this constructor and then sets only the
		/// attributes present in the XML, so an omitted AfficherEmarge stays true.
		/// </summary>
		public TemplateSignatureOrdre()
		{ 
			AfficherEmarge = true;
		}

		[XmlAttribute]
		public string ActionApresSignature { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel2 { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel3 { get; set; }

		[XmlAttribute]
		public bool SignatureObligatoire { get; set; }

		[XmlAttribute]
		public bool EmargeObligatoire { get; set; }

		[XmlAttribute]
		public bool AfficherEmarge { get; set; }		
	}
}
