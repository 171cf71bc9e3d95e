/*
 * Configures the workflow step for a disputed order. It holds three string settings read from XML
 * attributes. GetDynamicProperties maps one action key, LITIGE, to a choice between the template's
 * own after-dispute action and the inherited menu actions.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateLitigeOrdre", Namespace = "")]
	public class TemplateLitigeOrdre : WorkflowTemplateAbstract
	{

		private string actionApresLitige;

		

		private string uniquement;

		

		private string sauf;

		

		[XmlAttribute]
		public string ActionApresLitige
		{
			get
			{
				return actionApresLitige;
			}
			set
			{
				actionApresLitige = value;
			}
		}

		[XmlAttribute]
		public string Uniquement
		{
			get
			{
				return uniquement;
			}
			set
			{
				uniquement = value;
			}
		}

		[XmlAttribute]
		public string Sauf
		{
			get
			{
				return sauf;
			}
			set
			{
				sauf = value;
			}
		}

		/// <summary>
		/// Builds a new dictionary on each call. The LITIGE candidates are passed in the order
		/// ActionApresLitige, ActionMenuParent, ActionMenuPrincipal, so the step-specific action is
		/// listed ahead of the two menu actions.
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string etat, WorkflowContext context)
		{
			FlowDictionary<string, string> actions = new FlowDictionary<string, string>();
			actions.Add("LITIGE", ParsingTools.FirstNonBlank(new string[]
			{
				ActionApresLitige,
				ActionMenuParent,
				ActionMenuPrincipal
			}));
			return actions;
		}
	}
}
