/*
 * Describes the order sub-state screen template as XML attributes: its comment and photo inputs,
 * button colours, filters and follow-up actions. The constructor seeds defaults that hold whenever
 * the XML omits an attribute. GetDynamicProperties resolves the action and the texts shown at run
 * time from configured values, falling back to menu actions or localized resources.
 */
using TorreRix.Engine.Core;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType(Namespace = "")]
	public class TemplateSousEtatOrdre : WorkflowTemplateAbstract
	{
		/// <summary>
		/// AfficherCommentaire is true both here and in its DefaultValue, so the serializer leaves
		/// it out when true, and a template read back without it still shows the comment. The
		/// colours and photo mode have no DefaultValue, so they are always written out.
		/// </summary>
		public TemplateSousEtatOrdre()
		{ 
			AfficherCommentaire = true;
			ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
			ValidateButtonColor = "#008000";
			CancelButtonColor = "#FF0000"; 
		}

		/// <summary>
		/// The after-sub-state action falls back to ActionMenuParent and then ActionMenuPrincipal,
		/// in array order. The three texts fall back to localized resources.
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string langueServeur, WorkflowContext wfc)
		{
			var resourcesDynamiques = new FlowDictionary<string, string>
			{
				{ nameof(ActionApresSousEtat), ParsingTools.FirstNonBlank(new[] {ActionApresSousEtat, ActionMenuParent, ActionMenuPrincipal}) },
				{ nameof(LibelleCommentaire), ParsingTools.FirstNonBlank(new[] { LibelleCommentaire, Local.Instance.Resources.SousEtatOrdre_LibelleCommentaire }) },
				{ nameof(LibellePhoto), ParsingTools.FirstNonBlank(new[] { LibellePhoto, Local.Instance.Resources.SousEtatOrdre_LibellePhoto }) },
				{ nameof(Titre), ParsingTools.FirstNonBlank(new[] { Titre, Local.Instance.Resources.SousEtatOrdre_Titre }) }
			};
			return resourcesDynamiques;
		}

		[XmlAttribute]
		public string ValidateButtonColor { get; set; }

		[XmlAttribute]
		public string CancelButtonColor { get; set; }

		[XmlAttribute]
		public string ActionSousEtatSpecifique { get; set; }

		[XmlAttribute]
		public string ActionApresSousEtat { get; set; }

		[XmlAttribute]
		public string Uniquement { get; set; }

		[XmlAttribute]
		public string Sauf { get; set; }

		[XmlAttribute]
		public string Match { get; set; }

		[XmlAttribute]
		public string FamilyCodeMatch { get; set; }

		[XmlAttribute]
		public string CodeSousEtatSpecifique { get; set; }

		[XmlAttribute]
		public string LibelleCommentaire { get; set; }

		/// <summary>
		/// XmlSerializer does not write a property whose value equals its DefaultValue, so false
		/// keeps this attribute out of the output.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool CommentaireObligatoire { get; set; }

		[XmlAttribute]
		public string Titre { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel2 { get; set; }

		[XmlAttribute]
		public string LibelleAdditionnel3 { get; set; }

		[XmlAttribute]
		[DefaultValue(true)]
		public bool AfficherCommentaire { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool AfficherPhoto { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool PhotoObligatoire { get; set; }

		[XmlAttribute]
		public string LibellePhoto { get; set; }

		[XmlAttribute]
		public string ActionApresPhoto { get; set; }

		[XmlAttribute]
		public ModePrisePhotoEnum ModePrisePhoto { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool ExclureLivraison { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool ExclureEnlevement { get; set; }

		[XmlAttribute]
		public string CodesFamillesPourInclusion { get; set; }

		[XmlAttribute]
		public string CodesFamillesPourExclusion { get; set; }
	}
}
