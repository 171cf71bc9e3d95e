/*
 * Holds the dispatch-mobile login and password as two string settings of a workflow template, read
 * and written as XML attributes. It adds no behavior of its own to the base template.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateListeMissionExterne", Namespace = "")]
	public class TemplateListeMissionExterne : WorkflowTemplateAbstract
	{

		private string identifiantDispatchMobile;

		

		private string motDePasseDispatchMobile;

		

		[XmlAttribute]
		public string IdentifiantDispatchMobile
		{
			get
			{
				return identifiantDispatchMobile;
			}
			set
			{
				identifiantDispatchMobile = value;
			}
		}

		[XmlAttribute]
		public string MotDePasseDispatchMobile
		{
			get
			{
				return motDePasseDispatchMobile;
			}
			set
			{
				motDePasseDispatchMobile = value;
			}
		}
	}
}
