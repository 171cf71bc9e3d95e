/*
 * Configures an XML-serialized workflow template for a sign-off screen, with display flags,
 * mandatory flags, labels and actions read from attributes. The constructor sets the defaults that
 * apply when the XML omits an attribute. GetDynamicProperties builds the key/value set of labels
 * and actions, passing each configured value to ParsingTools.FirstNonBlank together with a
 * fallback text. GetSetupError checks the configuration in a fixed order and returns the first
 * failing response, or the base class result when every check passes.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.NeutralObject;
using TorreRix.Engine.Workflows;
using TorreRix.Engine.WorkflowMapper;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateEmargement", Namespace = "")]
	public class TemplateEmargement : WorkflowTemplateAbstract
	{
		/// <summary>
		/// These defaults survive deserialization for any attribute that is absent. Because
		/// SignatureObligatoire starts true, enabling AfficherRefusSignature alone makes
		/// GetSetupError fail.
		/// </summary>
		public TemplateEmargement()
		{
			SignatureObligatoire = true;
			RetroactifSurLeContexteParent = true;
			ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;

			AfficherEmarge = true;
			AfficherCommentaire = true;
			AfficherSignature = true;
			AfficherBoutonValider = true;
		}

		/// <summary>
		/// Builds a fresh dictionary on each call. Neither appendKeyName nor wfContext is read
		/// here. The keys are fixed names, and each one pairs a configured property with a
		/// descriptive fallback text.
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string appendKeyName, WorkflowContext wfContext)
		{
			var result = new FlowDictionary<string, string>();
			result.Add("titreEnlevementLivraison", ParsingTools.FirstNonBlank(new string[] { this.EnlevementLivraison, "titre du bloc contenant les informations concernant les personne ayant recu/effectué la prestation, il doit aussi preciser si l'on parle d'un enlevement ou d'une livraison" }));
			result.Add("libelleEmarge", ParsingTools.FirstNonBlank(new string[] { this.LibelleEmarge, "libelle de la case d'information: Emargé"}));
			result.Add("libelleRecepisse", ParsingTools.FirstNonBlank(new string[] { this.LibelleRecepisse, "libelle de la case d'information: Recepissé"}));
			result.Add("libelleCommentaire", ParsingTools.FirstNonBlank(new string[] { this.LibelleCommentaire, "libelle que porte la zone de saisie du commentaire"}));
			result.Add("libellePhoto", ParsingTools.FirstNonBlank(new string[] { this.LibellePhoto, "libelle que porte la zone de saisie de la photo"}));
			result.Add("libelleSignature", ParsingTools.FirstNonBlank(new string[] { this.LibelleSignature, "libelle que porte la zone de saisie de la signature"}));
			// The order of the array matters. ActionApresValidation comes before the inherited
			// ActionMenuParent and ActionMenuPrincipal, so changing the order changes which action
			// FirstNonBlank receives first.
			result.Add("actions", ParsingTools.FirstNonBlank(new string[] { this.ActionApresValidation, this.ActionMenuParent, this.ActionMenuPrincipal}));
			

			return result;
		}

		/// <summary>
		/// The checks run in this order and the first failure returns right away. A template with
		/// several problems reports only the earliest one.
		/// </summary>
		internal override IWorkflowResponse GetSetupError(WorkflowContext wfContext)
		{	

			if(AfficherRefusSignature)
			{
				// Refusing the signature is allowed only when the signature field is shown and not
				// mandatory. For example, with the defaults AfficherSignature=true and
				// SignatureObligatoire=true, setting AfficherRefusSignature=true returns this
				// error until SignatureObligatoire is set false.
				if(AfficherSignature == false || SignatureObligatoire)
				{
					return new WorkflowResponse(){ Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = "Erreur: il n'est pas possible de demander une signature obligatoire lorsque le champ signature n'est pas affiché" };
				}

				// After the signature conditions pass, UniteRefusSignature must also contain
				// non-whitespace text.
				if(UniteRefusSignature.IsNullOrWhiteSpace())
				{
					return new WorkflowResponse(){ Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = "Erreur: il n'est pas possible d'afficher le refus signature sans aucun contenu dans l'unité" };
				}
			}
			
			// Titre is required whatever the display flags are. This check runs for every template
			// that gets past the refusal checks.
			if(Titre.IsNullOrWhiteSpace())
			{
				return new WorkflowResponse(){ Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = "Il est demandé d'afficher l'emargé mais il n'a pas été défini de label pour détailler l'emargé <LibelleEmarge>" };
			}
			
			// EnlevementLivraison is needed only when ActionValidation is blank and either
			// AfficherEmarge or AfficherCommentaire is set. Both flags default to true, so a
			// template that omits ActionValidation and EnlevementLivraison fails here.
			if(ActionValidation.IsNullOrWhiteSpace())
			{
				if(AfficherEmarge || AfficherCommentaire)
				{
					if(EnlevementLivraison.IsNullOrWhiteSpace())
					{
						return new WorkflowResponse(){ Succeeded = FlowBoolean.False, UserFriendlyErrorMessage = "Il est demandé d'afficher l'emargé ou le commentaire mais il n'a pas été définit de titre pour la section d'affichage <EnlevementLivraison>" };
					}
				}
			}

			return base.GetSetupError(wfContext);	
		}


		[XmlAttribute()]
		public string Titre{ get; set; }
		[XmlAttribute()]
		public string EnlevementLivraison{ get; set; }
		[XmlAttribute()]
		public bool AfficherEmarge{ get; set; }
		[XmlAttribute()]
		public bool AfficherRecepisse{ get; set; }
		[XmlAttribute()]
		public bool AfficherCommentaire{ get; set; }
		[XmlAttribute()]
		public bool AfficherPhoto{ get; set; }
		[XmlAttribute()]
		public bool AfficherSignature{ get; set; }
		[XmlAttribute()]
		public bool AfficherBoutonValider{ get; set; }
		[XmlAttribute()]
		public bool AfficherBoutonRetour{ get; set; }
		[XmlAttribute()]
		public bool AfficherRefusSignature{ get; set; }
		[XmlAttribute()]
		public string UniteRefusSignature{ get; set; }
		[XmlAttribute()]
		public bool EmargeObligatoire{ get; set; }
		[XmlAttribute()]
		public bool RecepisseObligatoire{ get; set; }
		[XmlAttribute()]
		public bool CommentaireObligatoire{ get; set; }
		[XmlAttribute()]
		public bool PhotoObligatoire{ get; set; }
		[XmlAttribute()]
		public bool SignatureObligatoire{ get; set; }


		[XmlAttribute()]
		public string LibelleEmarge{ get; set; }
		[XmlAttribute()]
		public string LibelleRecepisse{ get; set; }
		[XmlAttribute()]
		public string LibelleCommentaire{ get; set; }
		[XmlAttribute()]
		public string LibellePhoto{ get; set; }
		[XmlAttribute()]
		public string LibelleSignature{ get; set; }
		[XmlAttribute()]
		public string ActionApresPhoto{ get; set; }
		/// <summary>
		/// Serialized as an attribute holding the enum member name. It defaults to NouvellePhoto
		/// when the attribute is absent.
		/// </summary>
		[XmlAttribute()]
		public ModePrisePhotoEnum ModePrisePhoto{ get; set; }
		[XmlAttribute()]
		public string ActionValidation{ get; set; }
		/// <summary>
		/// Defaults to true in the constructor. The XML has to set it explicitly to false to turn
		/// it off.
		/// </summary>
		[XmlAttribute()]
		public bool RetroactifSurLeContexteParent{ get; set; }
		[XmlAttribute()]
		public string ActionApresValidation{ get; set; }
		[XmlAttribute()]
		public string LibelleAdditionnel{ get; set; }
		[XmlAttribute()]
		public string LibelleAdditionnel2{ get; set; }
		[XmlAttribute()]
		public string LibelleAdditionnel3{ get; set; }
		[XmlAttribute()]
		public string NomControleUtilisateurCustom{ get; set; }
	}
}
