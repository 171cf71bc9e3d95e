/*
 * Holds mission-screen settings that are read from and written to XML as attributes on a
 * `TemplateGestionMissions` element, and checks that they are usable. Most members are strings
 * naming custom actions, labels or user controls, plus boolean switches and a few enums and
 * integers. The constructor sets the defaults that apply when the XML leaves an attribute out,
 * since `XmlSerializer` builds the object first and then assigns only the attributes it finds.
 * Validation goes through the `GetSetupError` override, which checks one required property before
 * handing over to the base class checks.
 */
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Templates.DispatchMobile.Metadatas;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// The empty namespace keeps the element unqualified, so XML carrying this element name with a
    /// namespace will not bind to this type. `XmlSerializer` also needs the public parameterless
    /// constructor below to create instances.
    /// </summary>
    [XmlType("TemplateGestionMissions", Namespace = "")]
    public class TemplateGestionMissions : WorkflowTemplateAbstract
    {
        /// <summary>
        /// These assignments run before deserialization fills in attributes. A value here only
        /// lasts when the XML omits that attribute, and any attribute present, even one equal to
        /// another enum member or 0, replaces it.
        /// </summary>
        public TemplateGestionMissions()
        {
            // Without this line an absent attribute would leave `default(ShipmentDisplayEnum)`,
            // the value 0, which need not be `Defaut`.
            TypeAffichageForce = ShipmentDisplayEnum.Defaut;
            ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
            // The 4 applies only when the attribute is missing. An XML value of 0 or a negative
            // number is taken as is, because nothing here checks the range.
            NombreDeRoutePourAffichageCarto = 4;
        }

        /// <summary>
        /// Every string property is optional in the XML. When the attribute is absent it stays
        /// null, and null strings are not written back on serialization, so code reading these
        /// members must handle null.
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
        /// The `Libelle...` strings are stored as given, with no defaults, trimming or fallback
        /// here. A missing label stays null rather than empty.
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
        public string ActionCustomEnlevementOrdreMenuAction { get; set; }

        [XmlAttribute]
        public string LibelleActionArriveeSurSiteLivraison { get; set; }

        [XmlAttribute]
        public string ActionCustomArriveeSurSiteLivraison { get; set; }

        [XmlAttribute]
        public string LibelleActionLivraisonOrdre { get; set; }

        [XmlAttribute]
        public string ActionCustomLivraisonOrdreMenuAction { get; set; }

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

        /// <summary>
        /// The two multi-selection hooks are independent strings, and the class does not require
        /// one when the other is set.
        /// </summary>
        [XmlAttribute]
        public string ActionAvantActivationMultiSelection { get; set; }

        [XmlAttribute]
        public string ActionAvantDesactivationMultiSelection { get; set; }

        [XmlAttribute]
        public string InfoAdditionnelleEnlevementListeMission { get; set; }

        [XmlAttribute]
        public string InfoAdditionnelleLivraisonListeMission { get; set; }

        /// <summary>
        /// Each boolean switch is false unless the XML sets it. Values must be valid XML Schema
        /// booleans ("true", "false", "1", "0"), otherwise deserialization throws.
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

        [XmlAttribute]
        public string ActionBoutonRafraichissementSpecifique { get; set; }

        [XmlAttribute]
        public string ActionClickPassage { get; set; }

        [XmlAttribute]
        public string ActionAvantAffichageMissions { get; set; }

        [XmlAttribute]
        public string ActionMenuActionsOrdreSpecifique { get; set; }

        /// <summary>
        /// The mandatory-step flags are stored separately from the display flags further down, and
        /// nothing in this class makes one imply the other. For example,
        /// `PhotoLivraisonObligatoire` can be true while `AfficherPhotoLivraison` is false.
        /// </summary>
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
        public bool PhotoLivraisonObligatoire { get; set; }

        [XmlAttribute]
        public bool AfficherPhotoEnlevement { get; set; }

        [XmlAttribute]
        public bool PhotoEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool DesactiverMultiSelection { get; set; }

        /// <summary>
        /// Enum attributes are written as member names. A name in the XML that does not match a
        /// member makes deserialization fail.
        /// </summary>
        [XmlAttribute]
        public ShipmentDisplayEnum TypeAffichageForce { get; set; }

        /// <summary>
        /// `Tri` is stored as raw text and is neither parsed nor checked here.
        /// </summary>
        [XmlAttribute]
        public string Tri { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueRaccourcisSousEtats { get; set; }

        [XmlAttribute]
        public string ActionGestionSpecifiqueDesSousEtats { get; set; }

        [XmlAttribute]
        public bool OuvrirUneTransaction { get; set; }

        [XmlAttribute]
        public string ActionListeOrdreSpecifique { get; set; }

        [XmlAttribute]
        public string ActionDetailOrdreSpecifique { get; set; }

        /// <summary>
        /// The exclusion and inclusion lists are plain strings with no parsing. The class does not
        /// stop both from being filled at the same time.
        /// </summary>
        [XmlAttribute]
        public string SousEtatsSauf { get; set; }

        [XmlAttribute]
        public string SousEtatsUniquement { get; set; }

        [XmlAttribute]
        public bool ArriveeSurSiteEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool ArriveeSurSiteLivraisonObligatoire { get; set; }

        /// <summary>
        /// Keeps the constructor default `NouvellePhoto` when the attribute is missing.
        /// </summary>
        [XmlAttribute]
        public ModePrisePhotoEnum ModePrisePhoto { get; set; }

        [XmlAttribute]
        public string LibelleBoutonMenuActionAdditionnel { get; set; }

        [XmlAttribute]
        public string ActionBoutonMenuActionAdditionnel { get; set; }

        [XmlAttribute]
        public string ActionAvantAffichageBoutonMenuActionAdditionnel { get; set; }

        [XmlAttribute]
        public bool ActiverNavigationVersProchainPoint { get; set; }

        [XmlAttribute]
        public bool DesactiverScanMission { get; set; }

        [XmlAttribute]
        public bool ScanEnContinu { get; set; }

        [XmlAttribute]
        public string ActionBoutonListeMissionAdditionnel { get; set; }

        [XmlAttribute]
        public string LibelleBoutonListeMissionAdditionnel { get; set; }

        /// <summary>
        /// Like the sub-state lists, the anomaly filters are unparsed strings and may both be set.
        /// </summary>
        [XmlAttribute]
        public string AnomaliesSauf { get; set; }

        [XmlAttribute]
        public string AnomaliesUniquement { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueAvantEnlevementOrdre { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueAvantLivraisonOrdre { get; set; }

        [XmlAttribute]
        public bool AfficherTotalColisLivraison { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueEnlevementOrdre { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueLivraisonOrdre { get; set; }

        [XmlAttribute]
        public bool CommentaireEnlevementObligatoire { get; set; }

        [XmlAttribute]
        public bool CommentaireLivraisonObligatoire { get; set; }

        [XmlAttribute]
        public bool AfficherTelechargerLettreVoiture { get; set; }

        [XmlAttribute]
        public bool DesactiverCacheLettreDeVoiture { get; set; }

        [XmlAttribute]
        public string GrouperPassageTrackePar { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueApresAjoutColis { get; set; }

        [XmlAttribute]
        public bool UneLigneParQuantiteAjoutColis { get; set; }

        [XmlAttribute]
        public string AffichageActionCustomListeMission { get; set; }

        [XmlAttribute]
        public string NomControleUtilisateurBoutonsAdditionnelsDetailMission { get; set; }

        [XmlAttribute]
        public string NomControleUtilisateurDetailOrdreCustomDetailMission { get; set; }

        [XmlAttribute]
        public bool AfficherLesMissionSurLaCarte { get; set; }

        [XmlAttribute]
        public bool AfficherLesRoutesSurCarto { get; set; }

        [XmlAttribute]
        public bool AfficherBoutonCentrerSurCarto { get; set; }

        [XmlAttribute]
        public bool AfficherPositionChauffeurCarto { get; set; }

        /// <summary>
        /// The constructor gives this enum no default, so a missing attribute leaves
        /// `default(FournisseurCartoEnum)`, whatever value 0 is.
        /// </summary>
        [XmlAttribute]
        public FournisseurCartoEnum FournisseurCarto { get; set; }

        [XmlAttribute]
        public bool AfficherNavigationCarto { get; set; }

        [XmlAttribute]
        public string ActionCustomClicOrdreCarto { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueValidationDesReferencesColis { get; set; }

        /// <summary>
        /// Pairs with the default of 4 set in the constructor.
        /// </summary>
        [XmlAttribute]
        public int NombreDeRoutePourAffichageCarto { get; set; }

        [XmlAttribute]
        public bool LimiterAffichageDesRoutesAuChargementCarto { get; set; }

        [XmlAttribute]
        public string AffichageDateCustomListeMission { get; set; }

        [XmlAttribute]
        public string LibelleAdditionnelPhotoOrdre { get; set; }

        [XmlAttribute]
        public string ActionRefusPrendreNouvellePhotoLivraison { get; set; }

        /// <summary>
        /// The inclusion and exclusion family codes are separate raw strings, and their format is
        /// not checked here.
        /// </summary>
        [XmlAttribute]
        public string CodesFamillesSousEtatPourInclusion { get; set; }

        [XmlAttribute]
        public string CodesFamillesSousEtatPourExclusion { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueScanListeMission { get; set; }

        [XmlAttribute]
        public string LibelleBoutonScanListeMission { get; set; }

        [XmlAttribute]
        public string CodeSousEtatEnlevement { get; set; }

        [XmlAttribute]
        public string CodeSousEtatLivraison { get; set; }

        [XmlAttribute]
        public string NomControleUtilisateurAuDessusListeMissionsSansMultiselection { get; set; }

        [XmlAttribute]
        public string NomControleUtilisateurEnDessousListeMissionsSansMultiselection { get; set; }

        [XmlAttribute]
        public string NomControleUtilisateurAuDessusListeMissionsAvecMultiselection { get; set; }

        [XmlAttribute]
        public string NomControleUtilisateurEnDessousListeMissionsAvecMultiselection { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueApresAcceptationOrdre { get; set; }

        [XmlAttribute]
        public string ActionSpecifiqueAvantAcceptationOrdre { get; set; }

        /// <summary>
        /// Each ask flag sits beside two match strings. This class sets no link between them, so a
        /// match string may be filled while its flag is false.
        /// </summary>
        [XmlAttribute]
        public bool AskForPickupSubstate { get; set; }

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

        [XmlAttribute]
        public string MissionDetailTitle { get; set; }

        [XmlAttribute]
        public bool HidePackageQuantityUserInput { get; set; }

        /// <summary>
        /// `ForcedPackageQuantity` defaults to 0 when absent, even if this flag is true. The class
        /// does not check that the two agree.
        /// </summary>
        [XmlAttribute]
        public bool ForcePackageQuantity { get; set; }

        [XmlAttribute]
        public int ForcedPackageQuantity { get; set; }

        /// <summary>
        /// The grouping key and the include/exclude filters that follow are all raw strings. Any
        /// rule about how they combine is applied elsewhere, not in this class.
        /// </summary>
        [XmlAttribute]
        public string GrouperMissionPar { get; set; }

        [XmlAttribute]
        public string GrouperPrestationsSauf { get; set; }

        [XmlAttribute]
        public string GrouperUniquementSurPrestations { get; set; }

        [XmlAttribute]
        public string GrouperClientsSauf { get; set; }

        [XmlAttribute]
        public string GrouperUniquementSurClients { get; set; }

        [XmlAttribute]
        public string GrouperFamillesClientsSauf { get; set; }

        [XmlAttribute]
        public string GrouperUniquementSurFamillesClients { get; set; }

        [XmlAttribute]
        public string GrouperEtatsSauf { get; set; }

        [XmlAttribute]
        public string GrouperUniquementSurEtats { get; set; }

        #region Overrides

        /// <summary>
        /// Reports the first setup problem found, or whatever the base class returns.
        /// `ActionClickPassage` is the only property checked here, so every other setting passes
        /// this override whatever its value.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // The extension method is static, so calling it on a null `ActionClickPassage` does
            // not throw here. A blank value stops validation at this point.
            if (ActionClickPassage.IsNullOrWhiteSpace())
            {
                // The message text comes from `StreamStateHolder` by a numeric key, and
                // `Succeeded` is false. The base checks are skipped, so a template with several
                // problems reports only this one until it is fixed.
                return new
                    WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage =
                            StreamStateHolder.GetString(-2037990577)
                    };
            }

            // Reached only when the click action is present. Any base-class errors are therefore
            // seen only after this local requirement is met.
            return base.GetSetupError(context);
        }

        #endregion
    }
}
