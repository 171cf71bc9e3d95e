using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Resources;

namespace TorreRix.Engine.Templates
{
	/// <summary>
	/// The XML type name and empty namespace must match the element name in stored settings, or
	/// existing configurations will not deserialize into this class.
	/// </summary>
	[XmlType("TemplateEnqueteSatisfaction", Namespace = "")]

	public class TemplateEnqueteSatisfaction: WorkflowTemplateAbstract
	{
		/// <summary>
		/// Builds the variables this template exposes: nineteen numeric keys, each mapped to a
		/// configured text or a default resource string, so no key is ever left without a value.
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string schoolReference, WorkflowContext workflowContext)
		{
			// Keys are added once each; adding the same key twice would depend on how
			// FlowDictionary treats duplicates, so keep every key unique when editing this list.
			var fd = new FlowDictionary<string, string>();

			// Each key gets the configured text when it is not blank, otherwise the resource
			// string; an empty or whitespace-only attribute falls back the same way as an absent
			// one.
			fd.Add("80005", ParsingTools.FirstNonBlank(this.TitreDemandeInterview, StreamStateHolder.GetString(-2038001084)));
			fd.Add("80001", ParsingTools.FirstNonBlank(this.LibelleAcceptationDemandeInterview, StreamStateHolder.GetString(-2038000692)));
			fd.Add("80004", ParsingTools.FirstNonBlank(this.Titre, StreamStateHolder.GetString(-2038000764)));
			fd.Add("80002", ParsingTools.FirstNonBlank(this.LibelleBoutonJeCommenceLeQuestionaire, StreamStateHolder.GetString(-2038000874)));
			fd.Add("80008", ParsingTools.FirstNonBlank(this.Consigne, StreamStateHolder.GetString(-2037998343)));
			fd.Add("80006", ParsingTools.FirstNonBlank(this.Remerciment, StreamStateHolder.GetString(-2037998421)));
			fd.Add("80000", ParsingTools.FirstNonBlank(this.Daccord, StreamStateHolder.GetString(-2037998578)));
			fd.Add("80007", ParsingTools.FirstNonBlank(this.PasDaccord, StreamStateHolder.GetString(-2037998087)));
			fd.Add("80009", ParsingTools.FirstNonBlank(this.ObjectifQuestionnaire, StreamStateHolder.GetString(-2037998244)));
			// Each question comes as an A and B pair under separate keys; the keys are not
			// consecutive, so the pairing lives only in this listing.
			fd.Add("80010", ParsingTools.FirstNonBlank(this.Question1A, StreamStateHolder.GetString(-2037998320)));
			fd.Add("80011", ParsingTools.FirstNonBlank(this.Question1B, StreamStateHolder.GetString(-2037997908)));
			fd.Add("80021", ParsingTools.FirstNonBlank(this.Question2A, StreamStateHolder.GetString(-2037997624)));
			fd.Add("80031", ParsingTools.FirstNonBlank(this.Question2B, StreamStateHolder.GetString(-2037997724)));
			fd.Add("80045", ParsingTools.FirstNonBlank(this.Question3A, StreamStateHolder.GetString(-2037999488)));
			fd.Add("80052", ParsingTools.FirstNonBlank(this.Question3B, StreamStateHolder.GetString(-2037999140)));
			fd.Add("80046", ParsingTools.FirstNonBlank(this.Question4A, StreamStateHolder.GetString(-2037999240)));
			fd.Add("80061", ParsingTools.FirstNonBlank(this.Question4B, StreamStateHolder.GetString(-2037998956)));
			fd.Add("80062", ParsingTools.FirstNonBlank(this.Question5A, StreamStateHolder.GetString(-2037999056)));
			fd.Add("80072", ParsingTools.FirstNonBlank(this.Question5B, StreamStateHolder.GetString(-2037998772)));

			return fd;
		}

		/// <summary>
		/// Permet de désactiver la demande d'interview si besoin.
		/// </summary>
		[XmlAttribute]
		public bool ActiverDemandeInterview { get; set; }
		/// <summary>
		/// Permet de remplacer le titre du JalonEngine.
		/// </summary>
		[XmlAttribute]
		public string TitreDemandeInterview { get; set; }
		/// <summary>
		/// Permet de remplacer la phrase qui constitue le SI ou le NON.
		/// </summary>
		[XmlAttribute]
		public string LibelleAcceptationDemandeInterview { get; set; }
		/// <summary>
		/// /// Permet de remplacer le libelle du bouton si on veut au lieu de je commence le questionaire par exemple démarrer le formulaire.
		/// </summary>
		[XmlAttribute]
		public string LibelleBoutonJeCommenceLeQuestionaire { get; set; }
		/// <summary>
		/// Permet de remplacer l objectif du questionaire.
		/// </summary>
		[XmlAttribute]
		public string ObjectifQuestionnaire { get; set; }
		/// <summary>
		/// Remplace la valeur positive du choix 1.
		/// </summary>
		[XmlAttribute]
		public string Daccord { get; set; }
		/// <summary>
		/// Remplace la valeur négative du choix 2.
		/// </summary>
		[XmlAttribute]
		public string PasDaccord { get; set; }
		/// <summary>
		/// Remplace les messages de remerciments en fin de programme.
		/// </summary>
		[XmlAttribute]
		public string Remerciment { get; set; }
		/// <summary>
		/// Remplace le titre du formulaire.
		/// </summary>
		[XmlAttribute]
		public string Titre { get; set; }
		/// <summary>
		/// Remplace la phrase d'explication du chargement du formualire.
		/// </summary>
		[XmlAttribute]
		public string Consigne { get; set; }
		/// <summary>
		/// Pour chaque texte de question ci dessous il existe une question et une explication plus complete au meme numero.
		/// </summary>
		[XmlAttribute]
		public string Question1A { get; set; }
		/// <summary>
		/// The B member goes with the A member of the same number, per the comment on Question1A.
		/// </summary>
		[XmlAttribute]
		public string Question1B { get; set; }
		[XmlAttribute]
		public string Question2A { get; set; }
		[XmlAttribute]
		public string Question2B { get; set; }
		[XmlAttribute]
		public string Question3A { get; set; }
		[XmlAttribute]
		public string Question3B { get; set; }
		[XmlAttribute]
		public string Question4A { get; set; }
		[XmlAttribute]
		public string Question4B { get; set; }
		[XmlAttribute]
		public string Question5A { get; set; }

		[XmlAttribute]
		public string Question5B { get; set; }
	}
}
