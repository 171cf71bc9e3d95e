/*
 * Defines an order-acceptance workflow template configured through XML attributes. Its single
 * dynamic property is chosen by ParsingTools.FirstNonBlank from the multiple-acceptance action,
 * then the single one. The setup check requires the acceptance and refusal actions before
 * deferring to the base checks.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateAcceptationOrdre", Namespace = "")]
	public class TemplateAcceptationOrdre : WorkflowTemplateAbstract
	{
		public TemplateAcceptationOrdre()
		{
			// Set in the constructor, so every new instance starts with this flag on.
			EnvoyerImmediatementLesDonnees = true;
		}

		#region Propriétés
		[XmlAttribute]
		public string ActionAcceptationOrdreMultiple { get; set; }

		[XmlAttribute]
		public string ActionAcceptationOrdre { get; set; }

		[XmlAttribute]
		public string ActionRefusOrdre { get; set; }
		#endregion

		#region ToFlowDictionary

		internal override FlowDictionary<string, string> GetDynamicProperties(string homemadeObjectId, WorkflowContext context)
		{
			return new FlowDictionary<string, string>
			{
				{ StreamStateHolder.GetString(-2037993367), ParsingTools.FirstNonBlank(new[] { ActionAcceptationOrdreMultiple, ActionAcceptationOrdre }) }
			};
		}

		#endregion

		#region Méthodes

		internal override IWorkflowResponse GetSetupError(WorkflowContext context)
		{
			// The checks run in order, so a missing acceptance action is reported even when the
			// refusal action is also missing.
			if (ActionAcceptationOrdre.IsNullOrWhiteSpace())
				return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "L'action d'acceptation d'un ordre ne peut pas être null" };
			if (ActionRefusOrdre.IsNullOrWhiteSpace())
				return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "L'action de refus du prendre en charge ne peut pas être null" };
			return base.GetSetupError(context);
		}
		#endregion
	}
}
