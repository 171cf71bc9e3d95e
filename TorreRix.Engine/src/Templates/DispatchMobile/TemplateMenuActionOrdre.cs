/*
 * Defines the dispatch-mobile order action menu template, which is read from XML attributes and
 * supplies the texts shown in that menu. GetDynamicProperties builds a fresh dictionary mapping
 * fixed menu keys to labels, putting each configurable label ahead of a built-in French default.
 * GetSetupError checks the configuration before the base template's own checks run, and stops at
 * the first problem it finds. Every setting is a public XML attribute. Those not used here are
 * carried for code outside this class.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// The XML type name is fixed explicitly with an empty namespace, so renaming the C# class
    /// would not change how existing template XML maps onto it.
    /// </summary>
    [XmlType("TemplateMenuActionOrdre", Namespace = "")]
    public class TemplateMenuActionOrdre : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Serves as the default text for both the pickup-arrival and the delivery-arrival entries,
        /// so the two show the same wording unless their Libelle properties are set.
        /// </summary>
        private const string ActionOrdreArriveeSurSiteEnlevement = "Arrivée sur site";

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before applying attributes. A
        /// template without a ModePrisePhoto attribute therefore keeps NouvellePhoto rather than
        /// the enum's zero value.
        /// </summary>
        public TemplateMenuActionOrdre() : base()
        {
            ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
        }

        /// <summary>
        /// Builds a new dictionary on every call, so callers never share or change one another's
        /// label sets. The monoDossier and workflowContext arguments play no part in the result.
        /// Each of the 17 keys is distinct, which matters because each is added once through Add.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string monoDossier, WorkflowContext workflowContext)
        {
            var dict = new FlowDictionary<string, string>();
            // Each entry passes a two-element array to ParsingTools.FirstNonBlank, with the
            // template's Libelle property first and the literal default second. The same pattern
            // repeats for every key below.
            dict.Add("PHOTO", ParsingTools.FirstNonBlank(new[] { LibelleActionPhotoOrdre, "Prendre une nouvelle photo du colis" }));
            dict.Add("SignatureOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionSignature, "Réceptionner la signature du destinataire" }));
            dict.Add("ArriveeSurSiteEnlevement", ParsingTools.FirstNonBlank(new[] { LibelleActionArriveeSurSiteEnlevement, ActionOrdreArriveeSurSiteEnlevement }));
            dict.Add("EnlevementOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionEnlevementOrdre, "Saisir le colis" }));
            // The fallback here is the pickup constant, not a delivery-specific text, so both
            // arrival keys resolve to the same string when neither label is configured.
            dict.Add("ArriveeSurSiteLivraison", ParsingTools.FirstNonBlank(new[] { LibelleActionArriveeSurSiteLivraison, ActionOrdreArriveeSurSiteEnlevement }));
            dict.Add("LivraisonOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionLivraisonOrdre, "Livrer un colis" }));
            dict.Add("AnomaliesOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionAnomalies, "Déclarer une anomalie" }));
            dict.Add("SousEtatsOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionSousEtatsOrdre, "Sous états" }));
            dict.Add("AutresActionsOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionAutresActions, "Autres actions" }));
            dict.Add("MENU_AJOUT_FICHIER", ParsingTools.FirstNonBlank(new[] { LibelleActionAjoutFichier, "Ajout de fichiers" }));
            // Key spellings mix styles ("PHOTO", "ajoutColis", "MENU..." prefixes). They are the
            // only link between these labels and whatever reads the dictionary, so they must keep
            // their exact spelling and case.
            dict.Add("ajoutColis", ParsingTools.FirstNonBlank(new[] { LibelleActionAjoutColisOrdre, "Saisir un colis" }));
            dict.Add("MENUParametresEdiOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionParametresEdiOrdre, "Paramètres de tournée" }));
            dict.Add("MENUCommentourOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionCommentairesOrdre, "Saisir un commentaire" }));
            dict.Add("MENUScandocourOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionScanDocumentOrdre, "Scanner un document" }));
            dict.Add("MENUNavigationOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionNavigationOrdre, "Navigation" }));
            dict.Add("MENULitigesOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionLitigesOrdre, "Gestion des oppositions et litiges" }));
            dict.Add("MENUFJoinOrdre", ParsingTools.FirstNonBlank(new[] { LibelleActionFichiersJointsOrdre, "Fichiers joints" }));
            return dict;
        }

        /// <summary>
        /// Each ActionCustom property pairs by name with a Libelle property further down. Nothing
        /// in this class reads the ActionCustom values; they are only carried through
        /// serialization.
        /// </summary>
        [XmlAttribute]
        public string ActionCustomAjoutFichiersOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomAjoutColisOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomParametresEdiOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomCommentaireOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomScanDocumentOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomNavigationOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomLitigesOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomFichiersJointsOrdre { get; set; }

        /// <summary>
        /// These labels feed GetDynamicProperties. When an attribute is absent the property stays
        /// null and the entry's built-in default is the second candidate offered.
        /// </summary>
        [XmlAttribute]
        public string LibelleActionAjoutFichier { get; set; }

        [XmlAttribute]
        public string LibelleActionAjoutColisOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionParametresEdiOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionCommentairesOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionScanDocumentOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionNavigationOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionLitigesOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionFichiersJointsOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionPhotoOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomPhotoOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionSignature { get; set; }

        [XmlAttribute]
        public string ActionCustomSignatureOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionArriveeSurSiteEnlevement { get; set; }

        [XmlAttribute]
        public string ActionCustomArriveeSurSiteEnlevement { get; set; }

        [XmlAttribute]
        public string LibelleActionEnlevementOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomEnlevementOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionArriveeSurSiteLivraison { get; set; }

        [XmlAttribute]
        public string ActionCustomArriveeSurSiteLivraison { get; set; }

        [XmlAttribute]
        public string LibelleActionLivraisonOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomLivraisonOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionAnomalies { get; set; }

        [XmlAttribute]
        public string ActionCustomAnomaliesOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionSousEtatsOrdre { get; set; }

        [XmlAttribute]
        public string LibelleActionAutresActions { get; set; }

        [XmlAttribute]
        public string ActionCustomAutresActions { get; set; }

        [XmlAttribute]
        public string FormulaireSpecifique { get; set; }

        /// <summary>
        /// Boolean attributes missing from the XML stay false. Every control, display or obligation
        /// flag in this block is therefore off unless the template turns it on explicitly.
        /// </summary>
        [XmlAttribute]
        public bool DesactiverControleAdresseMailLivraison { get; set; }

        [XmlAttribute]
        public bool DesactiverControleAdresseMailEnlevement { get; set; }

        [XmlAttribute]
        public bool AfficherNeSouhaitePasCommuniquerSonEmailEnlevement { get; set; }

        [XmlAttribute]
        public bool AfficherNeSouhaitePasCommuniquerSonEmailLivraison { get; set; }

        [XmlAttribute]
        public bool AutoriserSaisieAdresseMailClientLivraison { get; set; }

        [XmlAttribute]
        public bool AutoriserSaisieAdresseMailClientEnlevement { get; set; }

        /// <summary>
        /// Of the four ActionApres properties, only ActionApresEnlevement and ActionApresLivraison
        /// are required by GetSetupError. The two arrival-on-site ones may be left blank.
        /// </summary>
        [XmlAttribute]
        public string ActionApresArriveeSurSiteEnlevement { get; set; }

        [XmlAttribute]
        public string ActionApresEnlevement { get; set; }

        [XmlAttribute]
        public string ActionApresArriveeSurSiteLivraison { get; set; }

        [XmlAttribute]
        public string ActionApresLivraison { get; set; }

        [XmlAttribute]
        public bool EmargeEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool EmargeLivraisonObligatoire { get; set; }

        [XmlAttribute]
        public bool SignatureEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool SignatureLivraisonObligatoire { get; set; }

        [XmlAttribute]
        public bool AfficherPhotoLivraison { get; set; }

        [XmlAttribute]
        public bool MasquerNavigation { get; set; }

        [XmlAttribute]
        public bool PhotoLivraisonObligatoire { get; set; }

        [XmlAttribute]
        public bool AfficherPhotoEnlevement { get; set; }

        [XmlAttribute]
        public bool PhotoEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueRaccourcisSousEtats { get; set; }

        [XmlAttribute]
        public string ActionGestionSpecifiqueDesSousEtats { get; set; }

        [XmlAttribute]
        public string SousEtatsSauf { get; set; }

        [XmlAttribute]
        public string SousEtatsUniquement { get; set; }

        [XmlAttribute]
        public bool ArriveeSurSiteEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool ArriveeSurSiteLivraisonObligatoire { get; set; }

        /// <summary>
        /// Configuration de la prise de photo Mobile qui
        /// permet de prendre une photo
        /// nouvelle ou d'utiliser une photo dans la galerie
        /// </summary>
        [XmlAttribute]
        public ModePrisePhotoEnum ModePrisePhoto { get; set; }

        /// <summary>
        /// Must be filled whenever ActionBoutonAdditionnel is set, otherwise GetSetupError rejects
        /// the template. It may be set on its own without an action.
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonAdditionnel { get; set; }
        /// <summary>
        /// Paramétrage dédié à l'affichage de menuAction(s)
        /// additionnel(s) au menu enlèvement et livraison
        /// </summary>
        [XmlAttribute]
        public string ActionBoutonAdditionnel { get; set; }

        /// <summary>
        /// Stored as a plain string like the other action names. This class does not read it or
        /// validate it.
        /// </summary>
        [XmlAttribute]
        public string ActionAvantAffichageBoutonAdditionnel { get; set; }

        [XmlAttribute]
        public string AnomaliesSauf { get; set; }

        [XmlAttribute]
        public string AnomaliesUniquement { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueAvantLivraisonOrdre { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueAvantEnlevementOrdre { get; set; }

        [XmlAttribute]
        public bool AfficherTotalColisLivraison { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueEnlevementOrdre { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueLivraisonOrdre { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueApresAjoutColis { get; set; }

        [XmlAttribute]
        public bool CommentaireEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool CommentaireLivraisonObligatoire { get; set; }

        [XmlAttribute]
        public bool UneLigneParQuantiteAjoutColis { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueValidationDesReferencesColis { get; set; }

        [XmlAttribute]
        public string LibelleAdditionnelPhotoOrdre { get; set; }

        [XmlAttribute]
        public string ActionRefusPrendreNouvellePhotoLivraison { get; set; }

        /// <summary>
        /// Inclusion and exclusion family codes are kept as two separate raw strings. This class
        /// does not parse or compare them.
        /// </summary>
        [XmlAttribute]
        public string CodesFamillesSousEtatPourInclusion { get; set; }

        [XmlAttribute]
        public string CodesFamillesSousEtatPourExclusion { get; set; }

        [XmlAttribute]
        public string CodeSousEtatEnlevement { get; set; }

        [XmlAttribute]
        public string CodeSousEtatLivraison { get; set; }

        /// <summary>
        /// Si le sous état n'est pas engagé automatiquement, une saisie permet de le sélectionner
        /// </summary>
        [XmlAttribute]
        public bool AskForPickupSubstate { get; set; }

        /// <summary>
        /// Used together with AskForPickupSubstate. Both match strings stay null when absent, and
        /// this class does not read or check them.
        /// </summary>
        [XmlAttribute]
        public string PickupSubstateCodeMatch { get; set; }

        [XmlAttribute]
        public string PickupSubstateFamilyCodeMatch { get; set; }

        [XmlAttribute]
        public bool AskForDeliverySubstate { get; set; }

        [XmlAttribute]
        public string DeliverySubstateCodeMatch { get; set; }

        [XmlAttribute]
        public string DeliverySubstateFamilyCodeMatch { get; set; }

        /// <summary>
        /// Paramètres concernant la quantité de colis pour un ordre
        /// HidePackageQuantityUserInput => masquer l'affichage et la modification de la quantité
        /// ForcePackageQuantity => force une quantité spécifique pour l'ordre
        /// </summary>
        [XmlAttribute]
        public bool HidePackageQuantityUserInput { get; set; }

        [XmlAttribute]
        public bool ForcePackageQuantity { get; set; }

        /// <summary>
        /// Defaults to 0 when the attribute is absent, including when ForcePackageQuantity is true.
        /// No range check is applied here.
        /// </summary>
        [XmlAttribute]
        public int ForcedPackageQuantity { get; set; }

        /// <summary>
        /// Runs the checks in a fixed order and returns the first failing response with Succeeded
        /// false and a French message. Only when all three pass does it hand over to the base
        /// template's validation, so base errors appear only once these are resolved.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext workflowContext)
        {
            // The rule is one-directional. ActionBoutonAdditionnel "X" with a blank
            // LibelleBoutonAdditionnel fails. A label with a blank action passes, and so does
            // leaving both blank. Because this check comes first, a template that also lacks
            // ActionApresEnlevement reports only the button error.
            if (!ActionBoutonAdditionnel.IsNullOrWhiteSpace() && LibelleBoutonAdditionnel.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "Vous devez renseigner à la fois ActionBoutonAdditionnel et LibelleBoutonAdditionnel."
                };
            }

            // Blank counts the same as missing here, so an attribute set to spaces also fails.
            if (ActionApresEnlevement.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Vous devez renseigner la propriété ActionApresEnlevement car cette propriété est obligatoire." };
            }

            if (ActionApresLivraison.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = $"Vous devez renseigner la propriété ActionApresLivraison car cette propriété est obligatoire." };
            }
            // The base result is returned as is, which may be a success or the base class's own
            // setup error.
            return base.GetSetupError(workflowContext);
        }
    }
}
