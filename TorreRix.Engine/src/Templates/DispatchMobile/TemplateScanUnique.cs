/*
 * Describes the single-scan screen template as XML attributes and supplies its run-time display
 * values. GetDynamicProperties builds a dictionary keyed by property name that pairs each
 * configured button colour or label with a theme or localized default. GetSetupError rejects a
 * template whose after-scan action is blank, then defers to the base checks.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType(Namespace = "")]
	public class TemplateScanUnique : WorkflowTemplateAbstract
	{
		/// <summary>
		/// Keys come from nameof, so renaming a property also renames its key. Each array lists the
		/// template's own attribute first and the default second. The colour entries read
		/// wfc.Engine.Theme, so the context must carry an engine that has a theme.
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string langueServeur, WorkflowContext wfc)
		{
			var resourcesDynamiques = new FlowDictionary<string, string>
		{
			{ nameof(CouleurBoutonValider), ParsingTools.FirstNonBlank(new[] { CouleurBoutonValider, wfc.Engine.Theme.ValidateButtonColor}) },
			{ nameof(CouleurBoutonScan), ParsingTools.FirstNonBlank(new[] { CouleurBoutonScan, wfc.Engine.Theme.ScanButtonColor}) },
			{ nameof(LibelleBoutonRetour), ParsingTools.FirstNonBlank(new[] { LibelleBoutonRetour, Local.Instance.Resources.ScanUnique_LibelleBoutonRetour }) },
			{ nameof(LibelleBoutonFin), ParsingTools.FirstNonBlank(new[] { LibelleBoutonFin, Local.Instance.Resources.ScanUnique_LibelleBoutonFin }) },
			{ nameof(LibelleBoutonScan), ParsingTools.FirstNonBlank(new[] { LibelleBoutonScan, Local.Instance.Resources.ScanUnique_LibelleBoutonScan }) }
		};
			return resourcesDynamiques;
		}

		[XmlAttribute]
		public string NomControleUtilisateurEcranDeScan { get; set; }

		[XmlAttribute]
		public string Title { get; set; }

		[XmlAttribute]
		public string ActionApresScan { get; set; }

		[XmlAttribute]
		public bool OuvrirUneTransaction { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel2 { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel3 { get; set; }

		[XmlAttribute]
		public string LibelleBoutonRetour { get; set; }

		[XmlAttribute]
		public string ActionBoutonFin { get; set; }

		[XmlAttribute]
		public string LibelleBoutonFin { get; set; }

		[XmlAttribute]
		public string LibelleBoutonScan { get; set; }

		[XmlAttribute]
		public bool ScanEnContinu { get; set; }

		[XmlAttribute]
		public string CouleurBoutonValider { get; set; }

		[XmlAttribute]
		public string CouleurBoutonScan { get; set; }

		[XmlAttribute]
		public string NomControleUtilisateurBoutonsAdditionnels { get; set; }

		/// <summary>
		/// The local check runs first, so a blank after-scan action is reported on its own and the
		/// base class's checks only run once it is set.
		/// </summary>
		internal override IWorkflowResponse GetSetupError(WorkflowContext wfc)
		{
			if (ActionApresScan.IsNullOrWhiteSpace())
			{
				return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "L'action après scan n'a pas été définie" };
			}

			return base.GetSetupError(wfc);
		}
	}
}
