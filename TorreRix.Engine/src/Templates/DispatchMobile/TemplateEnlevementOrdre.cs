/*
 * Defines a workflow template whose XML attributes control which capture steps appear on mobile
 * (receipt, Emarge, signature, comment, photo) and which are mandatory. The constructor sets
 * display defaults, and XML deserialization then overwrites only the attributes that are present.
 * GetDynamicProperties turns the labels and follow-up actions into a string map keyed PHOTO,
 * EMARGE and ENLEVE.
 */
using TorreRix.Engine.Templates.DispatchMobile;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateEnlevementOrdre", Namespace = "")]
	public class TemplateEnlevementOrdre:WorkflowTemplateAbstract
	{
		/// <summary>
		/// The receipt, Emarge, signature and comment display flags default to true, and the photo
		/// mode defaults to NouvellePhoto; AfficherPhoto and every Obligatoire flag stay false.
		/// </summary>
		public TemplateEnlevementOrdre()
		{
			AfficherRecepisse = true;
			AfficherEmarge = true;
			AfficherSignature = true;
			ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
			AfficherCommentaire=true;

		}
		/// <summary>
		/// Each value is chosen by FirstNonBlank over a candidate list given in priority order.
		/// </summary>
		internal override FlowDictionary<String, String> GetDynamicProperties(string configuration, WorkflowContext context)
		{
			FlowDictionary<String, String> sqlActionMobileTransitionStep = new FlowDictionary<string, string>();
			// The "_{stepname}" placeholder comes after the configured label, so it applies when
			// LibellePhoto supplies nothing.
			sqlActionMobileTransitionStep.Add("PHOTO", ParsingTools.FirstNonBlank(new string[] { LibellePhoto, "_{stepname}" }));
			sqlActionMobileTransitionStep.Add("EMARGE", ParsingTools.FirstNonBlank(new string[] { LibelleEmarge, "_{stepname}" }));
			// The follow-up action falls back from ActionApresEnlevement to the inherited
			// ActionMenuParent, then to ActionMenuPrincipal.
			sqlActionMobileTransitionStep.Add("ENLEVE", ParsingTools.FirstNonBlank(new string[] { ActionApresEnlevement, ActionMenuParent, ActionMenuPrincipal }));
			return sqlActionMobileTransitionStep;
		}
		[XmlAttribute]
		public bool AutoriserSaisieAdresseMailClient { get; set; }
		[XmlAttribute]
		public bool AfficherNeSouhaitePasCommuniquerSonEmail { get; set; }
		[XmlAttribute]
		public bool DesactiverControleAdresseMail { get; set; }
		[XmlAttribute]
		public String LibellePhoto { get; set; }
		[XmlAttribute]
		public String LibelleEmarge { get; set; }
		[XmlAttribute]
		public ModePrisePhotoEnum ModePrisePhoto { get; set; }
		[XmlAttribute]
		public bool PhotoObligatoire { get; set; }
		[XmlAttribute]
		public string ActionApresEnlevement { get; set; }
		[XmlAttribute]
		public bool EmargeObligatoire { get; set; }
		[XmlAttribute]
		public bool SignatureObligatoire { get; set; }
		[XmlAttribute]
		public bool RecepisseObligatoire { get; set; }
		[XmlAttribute]
		public string CodeSousEtatEnlevement { get; set; }
		[XmlAttribute]
		public string ActionSpecifiqueAvantEnlevement { get; set; }
		[XmlAttribute]
		public bool AfficherRecepisse { get; set; }
		[XmlAttribute]
		public bool AfficherEmarge { get; set; }
		[XmlAttribute]
		public bool AfficherSignature { get; set; }
		[XmlAttribute]
		public string ActionSpecifiqueEnlevement { get; set; }
		[XmlAttribute]
		public bool CommentaireObligatoire { get; set; }
		[XmlAttribute]
		public bool AfficherCommentaire { get; set; }
		/// <summary>
		/// Unlike the other Afficher flags, this one is not set in the constructor, so it defaults
		/// to false.
		/// </summary>
		[XmlAttribute]
		public bool AfficherPhoto { get; set; }
		
	}
}
