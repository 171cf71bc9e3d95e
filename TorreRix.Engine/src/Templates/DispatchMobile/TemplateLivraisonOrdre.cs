/*
 * Configures the delivery step of a dispatch-mobile workflow. It sets which proof items (photo,
 * emarge, signature, recepisse, comment) are shown or required, the email-capture options, and the
 * actions to follow. Every setting is a public property serialized as an XML attribute.
 * XmlSerializer runs the parameterless constructor before it reads attributes, so any attribute
 * left out keeps its constructor default. GetDynamicProperties turns the two labels and the
 * after-delivery action into named entries, each backed by a candidate list.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateLivraisonOrdre", Namespace = "")]
	public class TemplateLivraisonOrdre : WorkflowTemplateAbstract
	{

		private bool desactiverControleAdresseMail;

		

		private bool autoriserSaisieAdresseMailClient;

		

		private bool afficherNeSouhaitePasCommuniquerSonEmail;

		

		private string actionApresLivraison;

		

		private bool emargeObligatoire;

		

		private bool signatureObligatoire;

		

		private bool recepisseObligatoire;

		

		private bool photoObligatoire;

		

		private bool afficherPhoto;

		

		private ModePrisePhotoEnum modePrisePhoto;

		

		private string libellePhoto;

		

		private string libelleEmarge;

		

		private bool afficherEmarge;

		

		private bool afficherCommentaire;

		

		private bool afficherRecepisse;

		

		private bool afficherSignature;

		

		private string codeSousEtatLivraison;

		

		private string actionSpecifiqueAvantLivraison;

		

		private bool afficherTotalColis;

		

		private bool commentaireObligatoire;

		

		private string actionSpecifiqueLivraison;

		

		private string valeurInitialeCommentaireLivraison;

		

		private string actionPasDeCodeSecret;

		

		private string actionApresValidationCodeSecretSpecifique;

		

		private string actionRefusPrendreNouvellePhoto;

		

		/// <summary>
		/// Sets defaults that differ from the CLR zero values: the four display flags start true
		/// and the photo mode starts as NouvellePhoto. Other bools stay false and strings stay
		/// null. For example, a template XML with no AfficherSignature attribute still deserializes
		/// with AfficherSignature true.
		/// </summary>
		public TemplateLivraisonOrdre()
		{
			ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
			AfficherEmarge = true;
			AfficherCommentaire = true;
			AfficherRecepisse = true;
			AfficherSignature = true;
		}

		/// <summary>
		/// Returns a fresh dictionary with three keys. Each state-name entry pairs a configurable
		/// label with a literal, e.g. the candidates for ETAT_PRISE_PHOTO are LibellePhoto and then
		/// "PRISE_PHOTO".
		/// </summary>
		internal override FlowDictionary<string, string> GetDynamicProperties(string etat, WorkflowContext context)
		{
			FlowDictionary<string, string> actions = new FlowDictionary<string, string>();
			actions.Add("ETAT_PRISE_PHOTO", ParsingTools.FirstNonBlank(new string[]
			{
				LibellePhoto,
				"PRISE_PHOTO"
			}));
			actions.Add("ETAT_PRISE_EMARGE", ParsingTools.FirstNonBlank(new string[]
			{
				LibelleEmarge,
				"PRISE_EMARGE"
			}));
			// ActionApresLivraison is listed before the inherited ActionMenuParent and
			// ActionMenuPrincipal, so the delivery-specific action comes ahead of the menu
			// actions.
			actions.Add("LIVRAISON", ParsingTools.FirstNonBlank(new string[]
			{
				ActionApresLivraison,
				ActionMenuParent,
				ActionMenuPrincipal
			}));
			return actions;
		}

		/// <summary>
		/// Bool attributes serialize as "true" or "false". A missing one deserializes as false
		/// unless the constructor sets it otherwise.
		/// </summary>
		[XmlAttribute]
		public bool DesactiverControleAdresseMail
		{
			get
			{
				return desactiverControleAdresseMail;
			}
			set
			{
				desactiverControleAdresseMail = value;
			}
		}

		[XmlAttribute]
		public bool AutoriserSaisieAdresseMailClient
		{
			get
			{
				return autoriserSaisieAdresseMailClient;
			}
			set
			{
				autoriserSaisieAdresseMailClient = value;
			}
		}

		[XmlAttribute]
		public bool AfficherNeSouhaitePasCommuniquerSonEmail
		{
			get
			{
				return afficherNeSouhaitePasCommuniquerSonEmail;
			}
			set
			{
				afficherNeSouhaitePasCommuniquerSonEmail = value;
			}
		}

		/// <summary>
		/// First candidate for the LIVRAISON entry built in GetDynamicProperties.
		/// </summary>
		[XmlAttribute]
		public string ActionApresLivraison
		{
			get
			{
				return actionApresLivraison;
			}
			set
			{
				actionApresLivraison = value;
			}
		}

		/// <summary>
		/// Independent of AfficherEmarge: this class sets each flag separately and does not link a
		/// required flag to its display flag.
		/// </summary>
		[XmlAttribute]
		public bool EmargeObligatoire
		{
			get
			{
				return emargeObligatoire;
			}
			set
			{
				emargeObligatoire = value;
			}
		}

		[XmlAttribute]
		public bool SignatureObligatoire
		{
			get
			{
				return signatureObligatoire;
			}
			set
			{
				signatureObligatoire = value;
			}
		}

		[XmlAttribute]
		public bool RecepisseObligatoire
		{
			get
			{
				return recepisseObligatoire;
			}
			set
			{
				recepisseObligatoire = value;
			}
		}

		[XmlAttribute]
		public bool PhotoObligatoire
		{
			get
			{
				return photoObligatoire;
			}
			set
			{
				photoObligatoire = value;
			}
		}

		[XmlAttribute]
		public bool AfficherPhoto
		{
			get
			{
				return afficherPhoto;
			}
			set
			{
				afficherPhoto = value;
			}
		}

		/// <summary>
		/// Serialized by enum member name. When the attribute is absent it keeps NouvellePhoto,
		/// which the constructor sets.
		/// </summary>
		[XmlAttribute]
		public ModePrisePhotoEnum ModePrisePhoto
		{
			get
			{
				return modePrisePhoto;
			}
			set
			{
				modePrisePhoto = value;
			}
		}

		/// <summary>
		/// First candidate for ETAT_PRISE_PHOTO in GetDynamicProperties, followed by the literal
		/// "PRISE_PHOTO".
		/// </summary>
		[XmlAttribute]
		public string LibellePhoto
		{
			get
			{
				return libellePhoto;
			}
			set
			{
				libellePhoto = value;
			}
		}

		/// <summary>
		/// First candidate for ETAT_PRISE_EMARGE in GetDynamicProperties, followed by the literal
		/// "PRISE_EMARGE".
		/// </summary>
		[XmlAttribute]
		public string LibelleEmarge
		{
			get
			{
				return libelleEmarge;
			}
			set
			{
				libelleEmarge = value;
			}
		}

		/// <summary>
		/// Defaults to true, as do AfficherCommentaire, AfficherRecepisse and AfficherSignature.
		/// AfficherPhoto has no constructor default and so starts false.
		/// </summary>
		[XmlAttribute]
		public bool AfficherEmarge
		{
			get
			{
				return afficherEmarge;
			}
			set
			{
				afficherEmarge = value;
			}
		}

		[XmlAttribute]
		public bool AfficherCommentaire
		{
			get
			{
				return afficherCommentaire;
			}
			set
			{
				afficherCommentaire = value;
			}
		}

		[XmlAttribute]
		public bool AfficherRecepisse
		{
			get
			{
				return afficherRecepisse;
			}
			set
			{
				afficherRecepisse = value;
			}
		}

		[XmlAttribute]
		public bool AfficherSignature
		{
			get
			{
				return afficherSignature;
			}
			set
			{
				afficherSignature = value;
			}
		}

		/// <summary>
		/// GetDynamicProperties does not use this value; the class only carries it through XML
		/// serialization.
		/// </summary>
		[XmlAttribute]
		public string CodeSousEtatLivraison
		{
			get
			{
				return codeSousEtatLivraison;
			}
			set
			{
				codeSousEtatLivraison = value;
			}
		}

		[XmlAttribute]
		public string ActionSpecifiqueAvantLivraison
		{
			get
			{
				return actionSpecifiqueAvantLivraison;
			}
			set
			{
				actionSpecifiqueAvantLivraison = value;
			}
		}

		[XmlAttribute]
		public bool AfficherTotalColis
		{
			get
			{
				return afficherTotalColis;
			}
			set
			{
				afficherTotalColis = value;
			}
		}

		[XmlAttribute]
		public bool CommentaireObligatoire
		{
			get
			{
				return commentaireObligatoire;
			}
			set
			{
				commentaireObligatoire = value;
			}
		}

		[XmlAttribute]
		public string ActionSpecifiqueLivraison
		{
			get
			{
				return actionSpecifiqueLivraison;
			}
			set
			{
				actionSpecifiqueLivraison = value;
			}
		}

		[XmlAttribute]
		public string ValeurInitialeCommentaireLivraison
		{
			get
			{
				return valeurInitialeCommentaireLivraison;
			}
			set
			{
				valeurInitialeCommentaireLivraison = value;
			}
		}

		[XmlAttribute]
		public string ActionPasDeCodeSecret
		{
			get
			{
				return actionPasDeCodeSecret;
			}
			set
			{
				actionPasDeCodeSecret = value;
			}
		}

		[XmlAttribute]
		public string ActionApresValidationCodeSecretSpecifique
		{
			get
			{
				return actionApresValidationCodeSecretSpecifique;
			}
			set
			{
				actionApresValidationCodeSecretSpecifique = value;
			}
		}

		[XmlAttribute]
		public string ActionRefusPrendreNouvellePhoto
		{
			get
			{
				return actionRefusPrendreNouvellePhoto;
			}
			set
			{
				actionRefusPrendreNouvellePhoto = value;
			}
		}
	}
}
