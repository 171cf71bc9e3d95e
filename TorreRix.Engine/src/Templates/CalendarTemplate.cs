using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
namespace TorreRix.Engine.Templates
{
	[XmlType("CalendarTemplate", Namespace = "")]
	public class CalendarTemplate : WorkflowTemplateAbstract
	{
		/// <summary>
		/// Permet de spécifier l'action à faire lors du changement de date du calendrier
		/// </summary>
		[XmlAttribute]
		public string ActionChangementDateCalendrier { get; set; }


		/// <summary>
		/// Start of the local date range shown by the calendar; when blank, the exported value
		/// takes its fixed default.
		/// </summary>
		[XmlAttribute]
		public string DateDebutDuCalendrierLocal { get; set; }


		/// <summary>
		/// End of the local date range; when blank, it falls back to its own default, which differs
		/// from the start default.
		/// </summary>
		[XmlAttribute]
		public string DateFinDuCalendrierLocal { get; set; }

		/// <summary>
		/// Permet de spécifier le nom du controle utilisateur à afficher dans les légendes additionnelles
		/// </summary>
		[XmlAttribute]
		public string NomControleUtilisateurLegendesAdditionnelles { get; set; }

		/// <summary>
		/// Permet de spécifier si le calendrier doit afficher le bouton "aujourd'hui" - défaut vrai
		/// </summary>
		[XmlAttribute]
		public bool AfficherAujourdhui { get; set; } = true;

		/// <summary>
		/// Permet de spécifier l'élément métier qui contiendra la date du calendrier - défaut FiltreDateCalendrier
		/// </summary>
		[XmlAttribute]
		public ElementMetierEnum ElementMetierDateCalendrier { get; set; } = ElementMetierEnum.FiltreDateCalendrier;

		/// <summary>
		/// Permet de spécifier la couleur du texte des headers avel le nom des jours dans le calendrier
		/// </summary>
		[XmlAttribute]
		public string CouleurHeadersTexte { get; set; }

		/// <summary>
		/// Permet de spécifier la couleur de la bordure du jour actuel, utile pour le mettre en avant
		/// </summary>
		[XmlAttribute]
		public string CouleurBordureAujourdhui { get; set; }

		/// <summary>
		/// Permet de spécifier la couleur de fond du jour actuel, utile pour le mettre en avant
		/// </summary>
		[XmlAttribute]
		public string CouleurFondAujourdhui { get; set; }

		/// <summary>
		/// Background colour when a day is hovered; when blank, the exported value falls back to a
		/// default.
		/// </summary>
		[XmlAttribute]
		public string CouleurFondSurvol { get; set; }

		/// <summary>
		/// Colour of the marker on days with events; when blank, a default colour is exported.
		/// </summary>
		[XmlAttribute]
		public string CouleurIndicateurEvenement { get; set; }

		[XmlAttribute]
		public string MoisCouleurFondSemaineSelectionnee { get; set; }

		[XmlAttribute]
		public string ActionJourDuMoisCouleurTexte { get; set; }

		/// <summary>
		/// Text colour for days outside the current month; when blank, a default is exported.
		/// </summary>
		[XmlAttribute]
		public string CouleurTexteJourDuMoisInactif { get; set; }

		[XmlAttribute]
		public string ActionJourDuMoisGras { get; set; }

		[XmlAttribute]
		public string ActionJourDuMoisCouleurFond { get; set; }

		[XmlAttribute]
		public string ActionJourDuMoisCouleurFondSurvol { get; set; }

		[XmlAttribute]
		public string ActionJourDuMoisCouleurBordure { get; set; }

		[XmlAttribute]
		public string ActionMoisPrecedent { get; set; }

		[XmlAttribute]
		public string ActionApresMoisPrecedent { get; set; }

		[XmlAttribute]
		public string ActionMoisSuivant { get; set; }

		[XmlAttribute]
		public string ActionApresMoisSuivant { get; set; }

		[XmlAttribute]
		public string ActionClicJourDuMois { get; set; }

		[XmlAttribute]
		public string ActionJourDuMoisAvecEvenement { get; set; }

		/// <summary>
		/// Off by default, unlike AfficherAujourdhui, because a bool attribute left out of the XML
		/// keeps its initial value.
		/// </summary>
		[XmlAttribute]
		public bool AfficherNumeroSemaine { get; set; }

		[XmlAttribute]
		public string ActionSpecifiqueCouleurJourDeLaSemaine { get; set; }

		/// <summary>
		/// Padding around each week container; when blank, the shared spacing default is exported.
		/// </summary>
		[XmlAttribute]
		public string PaddingAllConteneurSemaine { get; set; }

		[XmlAttribute]
		public string MarginAllConteneurSemaine { get; set; }

		[XmlAttribute]
		public string CouleurBordureConteneurSemaine { get; set; }

		/// <summary>
		/// Defaults to true, so the week container sizes itself unless the XML sets it to false.
		/// </summary>
		[XmlAttribute]
		public bool HauteurAutomatiqueConteneurSemaine { get; set; } = true;

		[XmlAttribute]
		public string ActionSpecifiqueSemainePrecedente { get; set; }

		[XmlAttribute]
		public string ActionSpecifiqueSemaineSuivante { get; set; }


		/// <summary>
		/// Builds the display values for the calendar, one entry per style or date setting. Each
		/// value falls back to a fixed default when the template leaves the attribute blank, so the
		/// client always receives every key.
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string homemadeObjectId, WorkflowContext context)
		{
			// Padding and margin share the same default string, so leaving either blank gives the
			// same spacing as the other.
			return new FlowDictionary<string, string>{
				{ StreamStateHolder.GetString(-2037991904) , ParsingTools.FirstNonBlank(new[] { CouleurBordureAujourdhui, StreamStateHolder.GetString(-2037991487) }) },
				{ StreamStateHolder.GetString(-2037991433) , ParsingTools.FirstNonBlank(new[] { CouleurIndicateurEvenement, StreamStateHolder.GetString(-2037991530) }) },
				{ StreamStateHolder.GetString(-2037991548) , ParsingTools.FirstNonBlank(new[] { CouleurFondSurvol, StreamStateHolder.GetString(-2037991508) }) },
				{ StreamStateHolder.GetString(-2037991518) , ParsingTools.FirstNonBlank(new[] { CouleurTexteJourDuMoisInactif, StreamStateHolder.GetString(-2037991554) }) },
				{ StreamStateHolder.GetString(-2037991572) , ParsingTools.FirstNonBlank(new[] { PaddingAllConteneurSemaine, StreamStateHolder.GetString(-2037957177) }) },
				{ StreamStateHolder.GetString(-2037991665) , ParsingTools.FirstNonBlank(new[] { MarginAllConteneurSemaine, StreamStateHolder.GetString(-2037957177) }) },
				{ StreamStateHolder.GetString(-2037991633) , ParsingTools.FirstNonBlank(new[] { CouleurBordureConteneurSemaine, StreamStateHolder.GetString(-2037993270) }) },
				{ StreamStateHolder.GetString(-2037993224) , ParsingTools.FirstNonBlank(new[] { DateDebutDuCalendrierLocal, StreamStateHolder.GetString(-2037993317) }) },
				{ StreamStateHolder.GetString(-2037993334) , ParsingTools.FirstNonBlank(new[] { DateFinDuCalendrierLocal, StreamStateHolder.GetString(-2037993301) }) }
			};
		}

		internal override IWorkflowResponse GetSetupError(WorkflowContext context)
		{
			// None is rejected because the calendar needs a business element to hold its selected
			// date; the check runs before the base template processing so nothing is built with no
			// date target.
			if (ElementMetierDateCalendrier == ElementMetierEnum.NonDefini)
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "L'élément de date du calendrier ne peut pas être None"
				};
			// Only reached once the date element is set; further checks and output come from the
			// base template.
			return base.GetSetupError(context);
		}
	}
}
