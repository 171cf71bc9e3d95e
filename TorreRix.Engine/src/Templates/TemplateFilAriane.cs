/*
 * Holds the settings for a row of steps as XML attributes: step labels, icons and optional actions
 * as delimited strings, plus colours, sizes and a separator text. GetDynamicProperties turns the
 * colour and separator settings into a keyed dictionary, where each key gets the first non-blank
 * value from a chain of fallbacks. GetSetupError checks that a step index element is chosen and
 * that the delimited lists agree in length before handing over to the base checks.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Templates
{

	[XmlType("TemplateFilAriane", Namespace = "")]

	public class TemplateFilAriane: WorkflowTemplateAbstract
	{
		public TemplateFilAriane()
			: base()
		{
			// Because NonDefini is the value GetSetupError rejects, a template stays invalid until
			// this is set explicitly, for example from its XML attribute.
			this.ElementMetierIndexEtape = ElementMetierEnum.NonDefini;
			this.HauteurIcones = 18;
			this.MargeIcones = 5;
			this.ArrondiIcones = 30;
		}

		/// <summary>
		/// Each key takes the first non-blank argument in order, so general colours act as
		/// fallbacks. For example, if CouleurIconeAnterieure is blank and CouleurIcone is "#fff",
		/// key "31502" gets "#fff".
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string schoolReference, WorkflowContext workflowContext)
		{
			var result = new FlowDictionary<string, string>();

			// With no TexteSeparateur, the separator text comes from a resource string.
			result.Add("31500", ParsingTools.FirstNonBlank(this.TexteSeparateur, StreamStateHolder.GetString(-2037962262)));
			result.Add("31502", ParsingTools.FirstNonBlank(this.CouleurIconeAnterieure, this.CouleurIcone));
			result.Add("31503", ParsingTools.FirstNonBlank(this.CouleurIconePosterieure, this.CouleurIcone));
			result.Add("31501", ParsingTools.FirstNonBlank(this.CouleurBordureIconeAnterieure, this.CouleurBordureIcone));
			result.Add("31504", ParsingTools.FirstNonBlank(this.CouleurBordureIconePosterieure, this.CouleurBordureIcone));
			// The separator colours fall back to the background colour of the matching icon side,
			// not to a general colour.
			result.Add("31506", ParsingTools.FirstNonBlank(this.CouleurSeparateurAnterieur, this.CouleurFondIconeAnterieure));
			result.Add("31505", ParsingTools.FirstNonBlank(this.CouleurSeparateurPosterieur, this.CouleurFondIconePosterieure));
			result.Add("31507", ParsingTools.FirstNonBlank(this.CouleurFondIconeCourante, this.CouleurFondIconeAnterieure));
			// This fallback has three levels: the current colour, then the earlier-side colour,
			// then the general CouleurIcone.
			result.Add("31508", ParsingTools.FirstNonBlank(this.CouleurIconeCourante, this.CouleurIconeAnterieure, this.CouleurIcone));
			result.Add("31509", ParsingTools.FirstNonBlank(this.CouleurBordureIconeCourante, this.CouleurBordureIconeAnterieure, this.CouleurBordureIcone));
			return result;
		}

		/// <summary>
		/// The checks run in order and return the first failure. Only a configuration that passes
		/// all of them reaches the base checks.
		/// </summary>
		internal override IWorkflowResponse GetSetupError(WorkflowContext workflowContext)
		{
			if (this.ElementMetierIndexEtape == ElementMetierEnum.NonDefini)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = StreamStateHolder.GetString(-2038078080),
				};

			if (TorreRix.Engine.Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(this.ListeEtapes))
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = StreamStateHolder.GetString(-2038078117),
				};

			if (TorreRix.Engine.Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(this.ListeEtapesIcones))
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = StreamStateHolder.GetString(-2038078082),
				};

			// This step count is the reference that the icon and action lists must match. For
			// example, three labels with two icons fails at the next check.
			var count = this.ListeEtapes.SplitStrings().Count;

			if (count != this.ListeEtapesIcones.SplitStrings().Count)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = StreamStateHolder.GetString(-2038078181)
				};

			// ListeEtapesActions is optional, and a blank value skips this check. Otherwise it is
			// split on '¤' with its own flags, and its entry count must equal the step count.
			if (!TorreRix.Engine.Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(this.ListeEtapesActions) && count != TorreRix.Engine.Core.ExtensionMethods.StringExtensions.SplitStrings(this.ListeEtapesActions, '¤', false, true).Count)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = StreamStateHolder.GetString(-2038077747)
				};

			return base.GetSetupError(workflowContext);
		}

		/// <summary>
		/// Gets or sets option pour désactiver l'élément dans le filAriane
		/// </summary>
		[XmlAttribute]
		public ElementMetierEnum ElementMetierIndexEtape { get; set; }
		/// <summary>
		/// Liste des labels étapes (SEPARER PAR ¤)
		/// </summary>
		[XmlAttribute]
		public string ListeEtapes { get; set; }
		/// <summary>
		/// Liste des icones (SEPARER PAR ¤)
		/// </summary>
		[XmlAttribute]
		public string ListeEtapesIcones { get; set; }
		/// <summary>
		/// Liste des actions qu'on peut effectuer (SEPARER PAR ¤, mais il peut n'avoir aucun contenu entre deux ¤)
		/// </summary>
		[XmlAttribute]
		public string ListeEtapesActions { get; set; }

		/// <summary>
		/// This is the last fallback for the earlier-side, later-side and current icon colours.
		/// </summary>
		[XmlAttribute]
		public string CouleurIcone { get; set; }
		/// <summary>
		/// This is the last fallback for every border colour key.
		/// </summary>
		[XmlAttribute]
		public string CouleurBordureIcone { get; set; }
		/// <summary>
		/// This colour also stands in for the earlier-side separator colour and the current
		/// background.
		/// </summary>
		[XmlAttribute]
		public string CouleurFondIconeAnterieure { get; set; }
		[XmlAttribute]
		public string CouleurIconeAnterieure { get; set; }
		[XmlAttribute]
		public string CouleurBordureIconeAnterieure { get; set; }
		[XmlAttribute]
		public string CouleurFondIconeCourante { get; set; }
		[XmlAttribute]
		public string CouleurIconeCourante { get; set; }
		[XmlAttribute]
		public string CouleurBordureIconeCourante { get; set; }
		[XmlAttribute]
		public string CouleurTexteCourant { get; set; }
		/// <summary>
		/// This colour stands in when CouleurSeparateurPosterieur is blank.
		/// </summary>
		[XmlAttribute]
		public string CouleurFondIconePosterieure { get; set; }
		[XmlAttribute]
		public string CouleurIconePosterieure { get; set; }
		[XmlAttribute]
		public string CouleurBordureIconePosterieure { get; set; }
		[XmlAttribute]
		public int HauteurIcones { get; set; }
		[XmlAttribute]
		public int MargeIcones { get; set; }
		[XmlAttribute]
		public int ArrondiIcones { get; set; }
		[XmlAttribute]
		public string TexteSeparateur { get; set; }
		[XmlAttribute]
		public string CouleurSeparateurAnterieur { get; set; }
		[XmlAttribute]
		public string CouleurSeparateurPosterieur { get; set; }
		[XmlAttribute]
		public bool LargeurAutomatique { get; set; }
    }
}
