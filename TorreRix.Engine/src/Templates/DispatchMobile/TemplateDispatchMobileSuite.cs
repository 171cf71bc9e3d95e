using System.Text;
using Newtonsoft.Json.Linq;
using System.Globalization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Extensions.Navigation;
using TorreRix.Engine.Enums;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Permet de définir des valeurs spécifiques pour le client
    /// </summary>
    [XmlType("TemplateDispatchMobileSuite", Namespace = "")]
    public class TemplateDispatchMobileSuite : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Intervalle minimum en seconde entre chaque vérification de nouvelle mission
        /// </summary>
        private const int IntervalleAlertingSecondeMinimum = 10;

        /// <summary>
        /// Constructeur
        /// </summary>
        public TemplateDispatchMobileSuite()
        {
            // XmlSerializer skips an attribute whose value equals its [DefaultValue] when writing,
            // and does not set a missing attribute when reading, so the constructor must set each
            // true default itself. Without these assignments, a template saved with ActiverChat =
            // true would come back with false.
            ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
            // 30 seconds is at or above IntervalleAlertingSecondeMinimum (10), so a freshly built
            // template passes Valider. This property has no [DefaultValue], so the serializer
            // always writes it and the value survives a round trip.
            IntervalleAlertingSeconde = 30;
            ActiverChat = true;
            ActiverGestionVehicule = true;
            ActiverTempsDeService = true;
            // ActiverTracking, ActiverChat, ActiverGestionVehicule, ActiverTempsDeService,
            // ActiverAbsence, ActiverOptions and AutoriserDesattributionSiTravailEnCours are all
            // declared [DefaultValue(true)]. Each assignment here must match its attribute, or an
            // omitted attribute will read back as a value that differs from what was saved.
            ActiverTracking = true;
            // No [DefaultValue] is declared, so 4 is written out explicitly and a missing
            // attribute on read leaves this constructor value in place.
            NombreDeRoutePourAffichageCarto = 4;
            AutoriserDesattributionSiTravailEnCours = true;
            ActiverAbsence = true;
            ActiverOptions = true;
        }

        /// <summary>
        /// Chargement des actions par défaut
        /// </summary>
        /// <param name="code">Code</param>
        /// <param name="ctx">Context</param>
        /// <returns></returns>
        internal override FlowDictionary<string, string> GetDynamicProperties(string code, WorkflowContext ctx)
        {
            // Builds the key/value map of default actions for this template. The code and ctx
            // parameters are not read here; each entry depends only on this template's properties.
            var resultat = new FlowDictionary<string, string>();
            // Each entry takes the configured property when FirstNonBlank selects it, and falls
            // back to the matching TemplateDispatchMobile default otherwise. This way, every key
            // is always present in the result.
            resultat.Add(TemplateDispatchMobile.KeyParActionAfficherMenuPrincipal, ParsingTools.FirstNonBlank(new string[] { ActionAfficherMenuPrincipal, TemplateDispatchMobile.DefaultParActionAfficherMenuPrincipal }));
            // The vehicle-association state filter is resolved the same way, so an unset
            // EtatOrdrePourAssocierVehiculeDansLesOrdres still yields a value.
            resultat.Add(TemplateDispatchMobile.KeyParEtatOrdrePourAssocierVehiculeDansLesOrdres, ParsingTools.FirstNonBlank(new string[] { EtatOrdrePourAssocierVehiculeDansLesOrdres, TemplateDispatchMobile.DefaultParEtatOrdrePourAssocierVehiculeDansLesOrdres }));
            // This is the default pickup sub-state for parcels declared through quick scan.
            resultat.Add(TemplateDispatchMobile.KeyParCodeSousEtatEnlevementParDefaut, ParsingTools.FirstNonBlank(new string[] { CodeSousEtatEnlevementParDefaut, TemplateDispatchMobile.DefaultParCodeSousEtatEnlevementParDefaut }));
            // This is the default delivery sub-state for parcels declared through quick scan.
            resultat.Add(TemplateDispatchMobile.KeyParCodeSousEtatLivraisonParDefaut, ParsingTools.FirstNonBlank(new string[] { CodeSousEtatLivraisonParDefaut, TemplateDispatchMobile.DefaultParCodeSousEtatLivraisonParDefaut }));
            resultat.Add(TemplateDispatchMobile.KeyParCodeEtatHistoriqueColisEnlevementParDefaut, ParsingTools.FirstNonBlank(new string[] { CodeEtatHistoriqueColisEnlevementParDefaut, TemplateDispatchMobile.DefaultParCodeSousEtatEnlevementParDefaut }));
            resultat.Add(TemplateDispatchMobile.KeyParCodeEtatHistoriqueColisLivraisonParDefaut, ParsingTools.FirstNonBlank(new string[] { CodeEtatHistoriqueColisLivraisonParDefaut, TemplateDispatchMobile.DefaultParCodeSousEtatLivraisonParDefaut }));
            // The licence-plate format and its error message (next line) are resolved
            // independently. Overriding one without the other pairs a custom format with the
            // default message, or the reverse.
            resultat.Add(TemplateDispatchMobile.KeyParFormatImmatriculationTempsDeService, ParsingTools.FirstNonBlank(new string[] { FormatImmatriculationTempsDeService, TemplateDispatchMobile.DefaultParFormatImmatriculationTempsDeService }));
            resultat.Add(TemplateDispatchMobile.KeyParMessageErreurFormatImmatriculationTempsDeService, ParsingTools.FirstNonBlank(new string[] { MessageErreurFormatImmatriculationTempsDeService, TemplateDispatchMobile.DefaultParMessageErreurFormatImmatriculationTempsDeService }));
            // A new dictionary is built on each call, so callers may modify the result without
            // affecting later calls.
            return resultat;
        }

        /// <summary>
        /// Validation des paramètres du template
        /// </summary>
        /// <param name="ctx">Context</param>
        /// <returns></returns>
        internal override IWorkflowResponse GetSetupError(WorkflowContext ctx)
        {
            // The two quick-scan menus cannot be on together. This test runs first, so a template
            // that breaks both rules reports only this error and never the interval error.
            if (ActiverScanColisStandard && ActiverScanMissionStandard)
            {
                // The rejection is returned as a failed response rather than thrown as an
                // exception, so callers must check Succeeded.
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037989477)
                };
            }

            // The comparison is strict. 10 passes, 9 fails, and zero or negative values are
            // rejected as well.
            if (IntervalleAlertingSeconde < IntervalleAlertingSecondeMinimum)
            {
                // The message is formatted with {0} as the configured interval and {1} as the
                // minimum. InvariantCulture keeps the numbers independent of the device culture,
                // for example "5" and "10".
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037989616), IntervalleAlertingSeconde, IntervalleAlertingSecondeMinimum)
                };
            }

            // Base validation runs only after both local rules pass. A template that fails here
            // returns early and never reaches the base checks.
            return base.GetSetupError(ctx);
        }

        #region ActionAfficherMenuPrincipal

        /// <summary>
        /// Permet de définir l'action à executer après validation de l'authentification, et avant l'affichage du menu principal pour la première fois
        /// </summary>
        [XmlAttribute]
        public string ActionAfficherMenuPrincipal { get; set; }
        #endregion

        #region ActionCustomAjoutFichiersOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'ajout d'une pièce jointe à un ordre (photo, scan, etc ...)
        /// </summary>
        [XmlAttribute]
        public string ActionCustomAjoutFichiersOrdre { get; set; }

        #endregion

        #region ActionCustomAjoutColisOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'ajout d'un colis à un ordre
        /// </summary>
        [XmlAttribute]
        public string ActionCustomAjoutColisOrdre { get; set; }
        #endregion

        #region ActionCustomParametresEdiOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'accès aux paramètres EDI d'un ordre
        /// </summary>
        [XmlAttribute]
        public string ActionCustomParametresEdiOrdre { get; set; }
        #endregion

        #region ActionCustomCommentaireOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'accès aux commentaires d'un ordre
        /// </summary>
        [XmlAttribute]
        public string ActionCustomCommentaireOrdre { get; set; }

        #endregion

        #region ActionCustomScanDocumentOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'accès à la page de scan d'image
        /// </summary>
        [XmlAttribute]
        public string ActionCustomScanDocumentOrdre { get; set; }

        #endregion

        #region ActionCustomNavigationOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'accès à la navigation
        /// </summary>
        [XmlAttribute]
        public string ActionCustomNavigationOrdre { get; set; }

        #endregion

        #region ActionCustomLitigesOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'accès aux litiges
        /// </summary>
        [XmlAttribute]
        public string ActionCustomLitigesOrdre { get; set; }
        #endregion

        #region ActionCustomFichiersJointsOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant l'accès aux pièces jointes
        /// </summary>
        [XmlAttribute]
        public string ActionCustomFichiersJointsOrdre { get; set; }

        #endregion

        #region LibelleActionAjoutFichier

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès à l'ajout d'une pièce jointe 
        /// </summary>
        [XmlAttribute]
        public string LibelleActionAjoutFichier { get; set; }

        #endregion

        #region LibelleActionAjoutColisOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès à l'ajout d'un colis à un ordre
        /// </summary>
        [XmlAttribute]
        public string LibelleActionAjoutColisOrdre { get; set; }

        #endregion

        #region LibelleActionParametresEdiOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès aux paramètres EDI d'un ordre
        /// </summary>
        [XmlAttribute]
        public string LibelleActionParametresEdiOrdre { get; set; }

        #endregion

        #region LibelleActionCommentairesOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès aux commentaires d'un ordre
        /// </summary>
        [XmlAttribute]
        public string LibelleActionCommentairesOrdre { get; set; }

        #endregion

        #region LibelleActionScanDocumentOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès à la page de scan d'image
        /// </summary>
        [XmlAttribute]
        public string LibelleActionScanDocumentOrdre { get; set; }

        #endregion

        #region LibelleActionNavigationOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès à la navigation
        /// </summary>
        [XmlAttribute]
        public string LibelleActionNavigationOrdre { get; set; }

        #endregion

        #region LibelleActionLitigesOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès aux litiges
        /// </summary>
        [XmlAttribute]
        public string LibelleActionLitigesOrdre { get; set; }

        #endregion

        #region LibelleActionFichiersJointsOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton d'acccès aux pièces jointes
        /// </summary>
        [XmlAttribute]
        public string LibelleActionFichiersJointsOrdre { get; set; }

        #endregion

        #region ActionListeOrdreSpecifique

        /// <summary>
        /// Permet de définir une action personnalisée avant l'affichage de l'ordre sur l'onglet liste des ordres
        /// </summary>
        [XmlAttribute]
        public string ActionListeOrdreSpecifique { get; set; }

        #endregion

        #region ActionDetailOrdreSpecifique

        /// <summary>
        /// Permet de définir une action personnalisée avant l'affichage du détail de l'ordre
        /// </summary>
        [XmlAttribute]
        public string ActionDetailOrdreSpecifique { get; set; }

        #endregion

        #region LibelleActionPhotoOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton de prise de photo 
        /// </summary>
        [XmlAttribute]
        public string LibelleActionPhotoOrdre { get; set; }

        #endregion

        #region ActionCustomPhotoOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant la prise de photo mobile pour les colis, avant la validation des prestations sur l'ordre, l'enlèvement ou la livraison, ou avant l'envoi du mail de confirmation
        /// </summary>
        [XmlAttribute]
        public string ActionCustomPhotoOrdre { get; set; }

        #endregion

        #region LibelleActionSignature

        /// <summary>
        /// Permet de définir le libellé du bouton de signature 
        /// </summary>
        [XmlAttribute]
        public string LibelleActionSignature { get; set; }

        #endregion

        #region ActionCustomSignatureOrdre

        /// <summary>
        /// Permet de définir l'action à executer avant la prise de signature mobile pour les colis, avant la validation des prestations sur l'ordre, l'enlèvement ou la livraison, ou avant l'envoi du mail de confirmation
        /// </summary>
        [XmlAttribute]
        public string ActionCustomSignatureOrdre { get; set; }

        #endregion

        #region LibelleActionArriveeSurSiteEnlevement

        /// <summary>
        /// Permet de définir le libellé de la prestation d'arrivée sur site à l'enlèvement 
        /// </summary>
        [XmlAttribute]
        public string LibelleActionArriveeSurSiteEnlevement { get; set; }

        #endregion

        #region ActionCustomArriveeSurSiteEnlevement

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur décide d'ajouter des prestations de type arrivée sur site à l'enlèvement (Cette action peut impacter la liste des prestations qui seront enregistrées)
        /// </summary>
        [XmlAttribute]
        public string ActionCustomArriveeSurSiteEnlevement { get; set; }

        #endregion

        #region LibelleActionEnlevementOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton de d'acccès à l'enlèvement
        /// </summary>
        [XmlAttribute]
        public string LibelleActionEnlevementOrdre { get; set; }

        #endregion

        #region ActionCustomEnlevementOrdreMenuAction

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur accède à la page d'enlèvement via le menu d'actions
        /// </summary>
        [XmlAttribute]
        public string ActionCustomEnlevementOrdreMenuAction { get; set; }

        #endregion

        #region LibelleActionArriveeSurSiteLivraison

        /// <summary>
        /// Permet de définir le libellé de la prestation d'arrivée sur site en livraison
        /// </summary>
        [XmlAttribute]
        public string LibelleActionArriveeSurSiteLivraison { get; set; }

        #endregion

        #region ActionCustomArriveeSurSiteLivraison

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur décide d'ajouter des prestations de type arrivée sur site en livraison (Cette action peut impacter la liste des prestations qui seront enregistrées)
        /// </summary>
        [XmlAttribute]
        public string ActionCustomArriveeSurSiteLivraison { get; set; }
        #endregion

        #region LibelleActionLivraisonOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton de d'acccès à la livraison
        /// </summary>
        [XmlAttribute]
        public string LibelleActionLivraisonOrdre { get; set; }

        #endregion

        #region ActionCustomLivraisonOrdreMenuAction

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur accède à la page de livraison via le menu d'actions
        /// </summary>
        [XmlAttribute]
        public string ActionCustomLivraisonOrdreMenuAction { get; set; }

        #endregion

        #region LibelleActionAnomalies

        /// <summary>
        /// Permet de définir le libellé de la prestation d'anomalie
        /// </summary>
        [XmlAttribute]
        public string LibelleActionAnomalies { get; set; }

        #endregion

        #region ActionCustomAnomaliesOrdre

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur décide d'ajouter des prestations de type code barre (Cette action peut impacter la liste des prestations qui seront enregistrées)
        /// </summary>
        [XmlAttribute]
        public string ActionCustomAnomaliesOrdre { get; set; }

        #endregion

        #region LibelleActionSousEtatsOrdre

        /// <summary>
        /// Permet de définir le libellé de la prestation de sous-état
        /// </summary>
        [XmlAttribute]
        public string LibelleActionSousEtatsOrdre { get; set; }

        #endregion

        #region LibelleActionAutresActions

        /// <summary>
        /// Permet de définir le libellé des autres actions pour la prestation sur la multiselection
        /// </summary>
        [XmlAttribute]
        public string LibelleActionAutresActions { get; set; }

        #endregion

        #region ActionCustomAutresActions

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur décide d'ajouter des prestations de type autres actions (Cette action peut impacter la liste des prestations qui seront enregistrées)
        /// </summary>
        [XmlAttribute]
        public string ActionCustomAutresActions { get; set; }

        #endregion

        #region ActionAvantActivationMultiSelection

        /// <summary>
        /// Permet de définir l'action à executer avant l'activation du mode multi-sélection
        /// </summary>
        [XmlAttribute]
        public string ActionAvantActivationMultiSelection { get; set; }

        #endregion

        #region ActionAvantDesactivationMultiSelection

        /// <summary>
        /// Permet de définir l'action à executer avant la désactivation du mode multi-sélection
        /// </summary>
        [XmlAttribute]
        public string ActionAvantDesactivationMultiSelection { get; set; }

        #endregion

        #region InfoAdditionnelleEnlevementListeMission

        /// <summary>
        /// Permet de définir le code de l'information additionnelle qui sera affichée sur les détails des missions de type enlèvement dans la liste des missions
        /// </summary>
        [XmlAttribute]
        public string InfoAdditionnelleEnlevementListeMission { get; set; }

        #endregion

        #region InfoAdditionnelleLivraisonListeMission

        /// <summary>
        /// Permet de définir le code de l'information additionnelle qui sera affichée sur les détails des missions de type livraison dans la liste des missions
        /// </summary>
        [XmlAttribute]
        public string InfoAdditionnelleLivraisonListeMission { get; set; }
        #endregion

        #region ForcerAffichageImmediatPopupNouvelleMission

        /// <summary>
        /// Permet de forcer l'affichage de la popup d'alerte de nouvelle mission, malgré l'application peut en cours d'utilisation
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ForcerAffichageImmediatPopupNouvelleMission { get; set; }

        #endregion

        #region DesactiverControleAdresseMailLivraison

        /// <summary>
        /// Permet de ne pas demander à l'utilisateur de saisir une adresse mail valide pour l'envoi du mail de livraison
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverControleAdresseMailLivraison { get; set; }
        #endregion

        #region DesactiverControleAdresseMailEnlevement
        /// <summary>
        /// Permet de ne pas demander à l'utilisateur de saisir une adresse mail valide pour l'envoi du mail d'enlèvement
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverControleAdresseMailEnlevement { get; set; }
        #endregion

        #region AfficherNeSouhaitePasCommuniquerSonEmailLivraison

        /// <summary>
        /// Permet d'afficher le bouton "Ne souhaite pas communiquer son email" en livraison
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherNeSouhaitePasCommuniquerSonEmailLivraison { get; set; }
        #endregion

        #region AfficherNeSouhaitePasCommuniquerSonEmailEnlevement
        /// <summary>
        /// Permet d'afficher le bouton "Ne souhaite pas communiquer son email" en enlèvement
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherNeSouhaitePasCommuniquerSonEmailEnlevement { get; set; }
        #endregion

        #region AutoriserSaisieAdresseMailClientEnlevement
        /// <summary>
        /// Permet d'autoriser la saisie d'une adresse mail qui sera montrée à l'utilisateur sur la page de signature d'enlèvement
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserSaisieAdresseMailClientEnlevement { get; set; }
        #endregion

        #region AutoriserSaisieAdresseMailClientLivraison
        /// <summary>
        /// Permet d'autoriser la saisie d'une adresse mail qui sera montrée à l'utilisateur sur la page de signature de livraison
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserSaisieAdresseMailClientLivraison { get; set; }
        #endregion

        #region ActiverScanColisStandard

        /// <summary>
        /// Permet d'activer l'utilisation du menu des colis standards (lecture des codes barres des colis pour changer de sous-état)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverScanColisStandard { get; set; }

        #endregion

        #region ActionAvantScanColisStandard

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur accède au menu de scan des colis standards
        /// </summary>
        [XmlAttribute]
        public string ActionAvantScanColisStandard { get; set; }

        #endregion

        #region ActionAvantScanMissionStandard

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur accède au menu de scan des missions standards
        /// </summary>
        [XmlAttribute]
        public string ActionAvantScanMissionStandard { get; set; }

        #endregion

        #region CodeEtatHistoriqueColisEnlevementParDefaut

        /// <summary>
        /// Permet de définir le code de l'état de l'historique à utiliser pour les colis d'enlèvement déclarés via le scan rapide
        /// </summary>
        [XmlAttribute]
        public string CodeEtatHistoriqueColisEnlevementParDefaut { get; set; }

        #endregion

        #region CodeEtatHistoriqueColisLivraisonParDefaut

        /// <summary>
        /// Permet de définir le code de l'état de l'historique à utiliser pour les colis de livraison déclarés via le scan rapide
        /// </summary>
        [XmlAttribute]
        public string CodeEtatHistoriqueColisLivraisonParDefaut { get; set; }

        #endregion

        #region ActiverScanMissionStandard

        /// <summary>
        /// Permet d'activer l'utilisation du menu des missions standards (tracking rapide)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverScanMissionStandard { get; set; }

        #endregion

        #region ActiverTracking

        /// <summary>
        /// Permet d'activer le menu de tracking rapide
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ActiverTracking { get; set; }

        #endregion

        #region ActiverOptions

        /// <summary>
        /// Permet d'activer le menu d'options
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ActiverOptions { get; set; }

        #endregion

        #region CodeSousEtatEnlevementParDefaut

        /// <summary>
        /// Permet de définir le code du sous-état d'enlèvement à utiliser pour les colis déclarés via le scan rapide
        /// </summary>
        [XmlAttribute]
        public string CodeSousEtatEnlevementParDefaut { get; set; }

        #endregion

        #region CodeSousEtatLivraisonParDefaut

        /// <summary>
        /// Permet de définir le code du sous-état de livraison à utiliser pour les colis déclarés via le scan rapide
        /// </summary>
        [XmlAttribute]
        public string CodeSousEtatLivraisonParDefaut { get; set; }
        #endregion

        #region ActiverAnnulationEvenementTempsDeService

        /// <summary>
        /// Permet d'annuler l'évènement de démarrage de temps de service après clôture de l'évènement de fin de temps de service
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverAnnulationEvenementTempsDeService { get; set; }
        #endregion

        #region ModePrisePhoto

        /// <summary>
        /// Permet de définir le mode de fonctionnement de la prise de photo pour les pièces jointes
        /// </summary>
        [XmlAttribute]
        public ModePrisePhotoEnum ModePrisePhoto { get; set; }

        #endregion

        #region ActiverMenuModeConnecte

        /// <summary>
        /// Permet d'afficher le menu du visu en mode connecté
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverMenuModeConnecte { get; set; }
        #endregion

        #region IntervalleAlertingSeconde

        /// <summary>
        /// Permet de définir l'intervalle en seconde entre chaque vérification de nouvelle mission (minimum 10s)
        /// </summary>
        [XmlAttribute]
        public int IntervalleAlertingSeconde { get; set; }

        #endregion

        #region ScanEnContinuTracking

        /// <summary>
        /// Permet d'activer le mode de scan en continu de la page sur la fonction de tracking
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ScanEnContinuTracking { get; set; }

        #endregion

        #region LireLaNouvelleMission

        /// <summary>
        /// Permet de lire le mot "nouvelle mission"
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool LireLaNouvelleMission { get; set; }

        #endregion

        #region ActionDeclarerValeurTempsDeServiceSpecifique

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur appuie sur le bouton de début et fin de service
        /// </summary>
        [XmlAttribute]
        public string ActionDeclarerValeurTempsDeServiceSpecifique { get; set; }

        #endregion

        #region ActionRevenirAuFormulaireAuthentificationSpecifique

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur revient de l'écran de déclaration de temps de service au formulaire d'authentification
        /// </summary>
        [XmlAttribute]
        public string ActionRevenirAuFormulaireAuthentificationSpecifique { get; set; }

        #endregion

        #region ActionApresDeclarationEvenementTempsDeService

        /// <summary>
        /// Permet de définir l'action à executer après la déclaration de l'évènement de temps de service
        /// </summary>
        [XmlAttribute]
        public string ActionApresDeclarationEvenementTempsDeService { get; set; }

        #endregion

        #region ActionAvantAlertingMission

        /// <summary>
        /// Permet de définir l'action à executer avant d'effectuer la vérification de nouvelle mission
        /// </summary>
        [XmlAttribute]
        public string ActionAvantAlertingMission { get; set; }

        #endregion

        #region ChargerHistorique
        /// <summary>
        /// Permet de charger les prestations qui ont étés déjà déclarées sur les ordres
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ChargerHistorique { get; set; }
        #endregion

        #region ActionApresAuthentification

        /// <summary>
        /// Permet de définir l'action à executer après l'authentification de l'utilisateur
        /// </summary>
        [XmlAttribute]
        public string ActionApresAuthentification { get; set; }

        #endregion

        #region ActionAvantAffichageMissions

        /// <summary>
        /// Permet de définir l'action à executer avant l'affichage des missions sur la page principale
        /// </summary>
        [XmlAttribute]
        public string ActionAvantAffichageMissions { get; set; }

        #endregion

        #region ActionMenuActionsOrdreSpecifique

        /// <summary>
        /// Permet de définir l'action à executer avant l'affichage du menu d'actions
        /// </summary>
        [XmlAttribute]
        public string ActionMenuActionsOrdreSpecifique { get; set; }

        #endregion

        #region ArriveeSurSiteEnlevementObligatoire
        /// <summary>
        /// Permet de rendre la prise d'arrivée sur site obligatoire à l'enlèvement pour pouvoir clôturer l'ordre (A utiliser avec CodesPrestationsArriveeSurSite)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ArriveeSurSiteEnlevementObligatoire { get; set; }
        #endregion

        #region ArriveeSurSiteLivraisonObligatoire
        /// <summary>
        /// Permet de rendre la prise d'arrivée sur site obligatoire à la livraison pour pouvoir clôturer l'ordre (A utiliser avec CodesPrestationsArriveeSurSite)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ArriveeSurSiteLivraisonObligatoire { get; set; }
        #endregion

        #region SousEtatsSauf

        /// <summary>
        /// Permet de donner la liste des codes sous-état à exclure de la prestation de sous-état (A utiliser uniquement lors de l'utilisation de CodesPrestationsSousEtats)
        /// </summary>
        [XmlAttribute]
        public string SousEtatsSauf { get; set; }
        #endregion

        #region SousEtatsUniquement

        /// <summary>
        /// Permet de ne montrer uniquement les sous-états demandés dans la liste de sous-états (A utiliser uniquement lors de l'utilisation de CodesPrestationsSousEtats)
        /// </summary>
        [XmlAttribute]
        public string SousEtatsUniquement { get; set; }

        #endregion

        #region AnomaliesSauf

        /// <summary>
        /// Permet de donner la liste des codes anomalie à exclure de la prestation d'anomalie (A utiliser uniquement lors de l'utilisation de CodesPrestationsAnomalie)
        /// </summary>
        [XmlAttribute]
        public string AnomaliesSauf { get; set; }

        #endregion

        #region AnomaliesUniquement

        /// <summary>
        /// Permet de ne montrer uniquement les anomalies demandées dans la liste d'anomalies (A utiliser uniquement lors de l'utilisation de CodesPrestationsAnomalie)
        /// </summary>
        [XmlAttribute]
        public string AnomaliesUniquement { get; set; }

        #endregion

        #region ActiverChat

        /// <summary>
        /// Permet d'activer l'utilisation de la messagerie instantanée
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ActiverChat { get; set; }
        #endregion

        #region ActiverAbsence

        /// <summary>
        /// Permet d'activer la déclaration d'absence
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ActiverAbsence { get; set; }
        #endregion

        #region ActiverTempsDeService

        /// <summary>
        /// Permet d'activer le menu de déclaration de temps de service
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ActiverTempsDeService { get; set; }
        #endregion

        #region ActiverGestionVehicule

        /// <summary>
        /// Permet d'activer le menu de gestion des véhicules
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ActiverGestionVehicule { get; set; }
        #endregion

        #region EmargeEnlevementObligatoire

        /// <summary>
        /// Permet de définir l'obligation de l'émargement de présence du chauffeur chez l'expediteur, avant la clôture des ordres
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EmargeEnlevementObligatoire { get; set; }
        #endregion

        #region EmargeLivraisonObligatoire

        /// <summary>
        /// Permet de définir l'obligation de l'émargement de présence du chauffeur chez le destinataire, avant la clôture des ordres
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EmargeLivraisonObligatoire { get; set; }
        #endregion

        #region SignatureEnlevementObligatoire

        /// <summary>
        /// Permet de définir l'obligation d'avoir la signature de l'expediteur lors des enlèvements
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SignatureEnlevementObligatoire { get; set; }
        #endregion

        #region SignatureLivraisonObligatoire

        /// <summary>
        /// Permet de définir l'obligation d'avoir la signature du destinataire lors des livraisons
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SignatureLivraisonObligatoire { get; set; }
        #endregion

        #region PhotoLivraisonObligatoire

        /// <summary>
        /// Permet de définir l'obligation de prendre des photos pour les ordres de livraison (photo(s) à la charge de l'utilisateur)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool PhotoLivraisonObligatoire { get; set; }
        #endregion

        #region PhotoEnlevementObligatoire

        /// <summary>
        /// Permet de définir l'obligation de prendre des photos pour les ordres d'enlèvement (photo(s) à la charge de l'utilisateur)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool PhotoEnlevementObligatoire { get; set; }
        #endregion

        #region AfficherPhotoEnlevement

        /// <summary>
        /// Permet d'activer l'affichage des photos post enlèvement
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherPhotoEnlevement { get; set; }
        #endregion

        #region AfficherPhotoLivraison
        /// <summary>
        /// Permet d'activer l'affichage des photos post livraison
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherPhotoLivraison { get; set; }
        #endregion

        #region AfficherTotalColisLivraison
        /// <summary>
        /// Permet de définir l'affichage de "Total Nb Colis : x" en bas du détail d'une mission de livraison
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherTotalColisLivraison { get; set; }
        #endregion

        #region AutoriserTrackingSansAdresse

        /// <summary>
        /// Permet d'autoriser le scan d'un colis sans qu'une mission soit chargée dans l'application
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserTrackingSansAdresse { get; set; }
        #endregion

        #region AutoriserAnnulationTracking

        /// <summary>
        /// Permet d'autoriser l'annulation de scan d'un colis
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserAnnulationTracking { get; set; }
        #endregion

        #region ActiverEmargementTracking

        /// <summary>
        /// Permet d'activer l'obligation de l'émargement de présence du chauffeur chez le contact 
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverEmargementTracking { get; set; }
        #endregion

        #region AfficherColisEnInstanceTracking

        /// <summary>
        /// Permet d'afficher la liste des colis en cours d'enlèvement ou livraison en haut du tracking rapide
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherColisEnInstanceTracking { get; set; }
        #endregion

        #region VerifierColisNonLivresTracking

        /// <summary>
        /// Permet de valider que tous les colis soit livrés en fin de tracking rapide
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool VerifierColisNonLivresTracking { get; set; }
        #endregion

        #region FormatImmatriculationTempsDeService

        /// <summary>
        /// Permet d'utiliser un format spécifique pour l'immatriculation des véhicules lors de la déclaration de début de service
        /// </summary>
        [XmlAttribute]
        public string FormatImmatriculationTempsDeService { get; set; }
        #endregion

        #region MessageErreurFormatImmatriculationTempsDeService

        /// <summary>
        /// Permet de définir le message d'erreur en cas de non respect du format d'immatriculation défini dans FormatImmatriculationTempsDeService
        /// </summary>
        [XmlAttribute]
        public string MessageErreurFormatImmatriculationTempsDeService { get; set; }
        #endregion

        #region ActionSpecifiqueAvantLivraisonOrdre

        /// <summary>
        /// Permet de définir une action spécifique à exécuter après la saisie des prestations d'une livraison via le menu d'action
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueAvantLivraisonOrdre { get; set; }
        #endregion

        #region ActionSpecifiqueAvantEnlevementOrdre

        /// <summary>
        /// Permet de définir une action spécifique à exécuter après la saisie des prestations d'un enlèvement via le menu d'action
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueAvantEnlevementOrdre { get; set; }
        #endregion

        #region TypeIdentifiantVehiculeTempsDeService

        /// <summary>
        /// Permet de définir si l'application doit demander la plaque d'immatriculation ou le code du véhicule ou les deux
        /// </summary>
        [XmlAttribute]
        public VehicleIdentifierTypeEnum TypeIdentifiantVehiculeTempsDeService { get; set; }
        #endregion

        #region ActionSpecifiqueEnlevementOrdre

        /// <summary>
        /// Permet de définir une action spécifique à exécuter lors d'un enlèvement
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueEnlevementOrdre { get; set; }
        #endregion

        #region ActionSpecifiqueLivraisonOrdre

        /// <summary>
        /// Permet de définir une action spécifique à exécuter lors d'une livraison
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueLivraisonOrdre { get; set; }
        #endregion

        #region ActiverHistoriqueDesMissions

        /// <summary>
        /// Permet de charger la liste des missions enlevées ou livrées dans la journée
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverHistoriqueDesMissions { get; set; }

        #endregion

        #region CommentaireEnlevementObligatoire

        /// <summary>
        /// Permet de rendre le commentaire obligatoire avant de clôturer un enlèvement
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool CommentaireEnlevementObligatoire { get; set; }

        #endregion

        #region CommentaireLivraisonObligatoire

        /// <summary>
        /// Permet de rendre le commentaire obligatoire avant de clôturer une livraison
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool CommentaireLivraisonObligatoire { get; set; }

        #endregion

        #region AssocierVehiculeDansLesOrdres

        /// <summary>
        /// Permet d'associer le véhicule dans les ordres
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AssocierVehiculeDansLesOrdres { get; set; }

        #endregion

        #region EtatOrdrePourAssocierVehiculeDansLesOrdres

        /// <summary>
        /// Permet de filtrer le code de l'état pour lequel l'association du véhicule dans les ordres est permis
        /// </summary>
        [XmlAttribute]
        public string EtatOrdrePourAssocierVehiculeDansLesOrdres { get; set; }

        #endregion

        #region ActionCustomAlerting

        /// <summary>
        /// Permet de définir une action spécifique quand une alerte est reçue sur l'application pour une mission
        /// </summary>
        [XmlAttribute]
        public string ActionCustomAlerting { get; set; }

        #endregion

        #region ModeEconomieEnergie

        /// <summary>
        /// Permet de passer l'application en mode économie d'énergie
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ModeEconomieEnergie { get; set; }

        #endregion

        #region AfficherTelechargerLettreVoiture

        /// <summary>
        /// Permet d'activer l'affichage du bouton de téléchargement de la lettre de voiture (pour les ordres de livraison)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherTelechargerLettreVoiture { get; set; }

        #endregion

        #region CodesTdsNonObligatoires

        /// <summary>
        /// Permet de rendre non obligatoire la saisie des informations renseignées en début de service (véhicule, immatriculation, ...)
        /// </summary>
        [XmlAttribute]
        public string CodesTdsNonObligatoires { get; set; }

        #endregion

        #region CodeValeurVehiculeSansAssociationTds

        /// <summary>
        /// Permet de spécifier le code véhicule à utiliser pour l'association des véhicules à l'ordre, au cas où la saisie de ce code n'est pas obligatoire en début de service
        /// </summary>
        [XmlAttribute]
        public string CodeValeurVehiculeSansAssociationTds { get; set; }

        #endregion

        #region DesactiverCacheLettreDeVoiture

        /// <summary>
        /// Permet de forcer le chargement des ordres à chaque accès à la page
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverCacheLettreDeVoiture { get; set; }

        #endregion

        #region TriMission

        /// <summary>
        /// Permet de spécifier le système de changement de colonne utilisé par l'application pour le tri
        /// </summary>
        [XmlAttribute]
        public string TriMission { get; set; }

        #endregion

        #region EnvoyerRapportUtilisationGpsViachat

        /// <summary>
        /// Permet d'envoyer le rapport d'utilisation du GPS à Viachat
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EnvoyerRapportUtilisationGpsViachat { get; set; }

        #endregion

        #region ActionSpecifiqueAvantAcceptationOrdre

        /// <summary>
        /// Permet de définir une action spécifique à exécuter avant l'acceptation des ordres
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueAvantAcceptationOrdre { get; set; }

        #endregion

        #region DateDebutEnqueteSatisfaction

        /// <summary>
        /// Permet de définir la date de début des enquêtes de satisfaction
        /// </summary>
        [XmlAttribute]
        public string DateDebutEnqueteSatisfaction { get; set; }

        #endregion

        #region DateFinEnqueteSatisfaction

        /// <summary>
        /// Permet de définir la date de fin des enquêtes de satisfaction
        /// </summary>
        [XmlAttribute]
        public string DateFinEnqueteSatisfaction { get; set; }

        #endregion

        #region GrouperPassageTrackePar

        /// <summary>
        /// Permet de définir la propriété à utiliser pour grouper les passages dans la partie tracking
        /// </summary>
        [XmlAttribute]
        public string GrouperPassageTrackePar { get; set; }

        #endregion

        #region ActionSpecifiqueApresAjoutColis

        /// <summary>
        /// Permet de définir l'action à executer après l'ajout des colis sur un ordre
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueApresAjoutColis { get; set; }

        #endregion

        #region UneLigneParQuantiteAjoutColis

        /// <summary>
        /// Permet d'ajouter autant de ligne de colis que la quantité donnée dans le code barre
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool UneLigneParQuantiteAjoutColis { get; set; }

        #endregion

        #region AffichageActionCustomListeMission

        /// <summary>
        /// Permet de définir le code de l'action personnalisée à afficher sur la liste des missions (devra être préfixée de 2 retours à la lignes)
        /// </summary>
        [XmlAttribute]
        public string AffichageActionCustomListeMission { get; set; }
        #endregion

        #region AutoriserAjoutPieceJointeDepuisHistorique
        /// <summary>
        /// Permet de rendre l'ajout des pièces jointes disponible depuis le détail d'une mission enlevée ou livrée dans dans l'historique
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserAjoutPieceJointeDepuisHistorique { get; set; }
        #endregion

        #region NomControleUtilisateurBoutonsAdditionnelsDetailMission

        /// <summary>
        /// Permet de définir le nom du contrôle utilisateur qui sera affiché dans la zone des boutons additionnels du détail d'une mission
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurBoutonsAdditionnelsDetailMission { get; set; }

        #endregion

        #region NomControleUtilisateurDetailOrdreCustomDetailMission

        /// <summary>
        /// Permet de définir le nom du contrôle utilisateur qui sera affiché dans la zone en bas du détail d'une mission
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurDetailOrdreCustomDetailMission { get; set; }

        #endregion

        #region AfficherLesMissionSurLaCarte

        /// <summary>
        /// Permet d'afficher les missions sur la carte
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherLesMissionSurLaCarte { get; set; }

        #endregion

        #region AfficherLesRoutesSurCarto

        /// <summary>
        /// Permet d'afficher les routes sur la carte (Attention, cette fonctionnalité modifie le calcul des quantités de route prévues/effectuées)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherLesRoutesSurCarto { get; set; }

        #endregion

        #region AfficherBoutonCentrerSurCarto

        /// <summary>
        /// Permet d'afficher le bouton de centrage de la carte
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherBoutonCentrerSurCarto { get; set; }

        #endregion

        #region AfficherPositionChauffeurCarto

        /// <summary>
        /// Permet d'afficher la position du chauffeur sur la carte
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherPositionChauffeurCarto { get; set; }

        #endregion

        #region FournisseurCarto

        /// <summary>
        /// Permet de définir le fournisseur à utiliser pour l'affichage des routes sur la carte
        /// </summary>
        [XmlAttribute]
        public FournisseurCartoEnum FournisseurCarto { get; set; }

        #endregion

        #region ActionCustomClicOrdreCarto

        /// <summary>
        /// Permet de définir l'action à executer quand l'utilisateur clique sur une mission sur la carte
        /// </summary>
        [XmlAttribute]
        public string ActionCustomClicOrdreCarto { get; set; }
        #endregion

        #region ActionSpecifiqueValidationDesReferencesColis

        /// <summary>
        /// Permet de définir une action à exécuter quand l'utilisateur prend un colis via le scan à la volée (après les contrôles standards des références sur le schéma remote setup)
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueValidationDesReferencesColis { get; set; }
        #endregion

        #region NombreDeRoutePourAffichageCarto

        /// <summary>
        /// Permet de renseigner le nombre de décimale à prendre en compte pour le calcul de la quantité de route prévue/effectuée
        /// </summary>
        [XmlAttribute]
        public int NombreDeRoutePourAffichageCarto { get; set; }

        #endregion

        #region LimiterAffichageDesRoutesAuChargementCarto

        /// <summary>
        /// Permet de limiter la quantité de route de la mission affichée sur la carte au chargement (pour éviter de trop solliciter Google)
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool LimiterAffichageDesRoutesAuChargementCarto { get; set; }

        #endregion

        #region AffichageDateCustomListeMission

        /// <summary>
        /// Permet de définir la date à utiliser sur la liste des missions
        /// </summary>
        [XmlAttribute]
        public string AffichageDateCustomListeMission { get; set; }

        #endregion

        #region LibelleAdditionnelPhotoOrdre

        /// <summary>
        /// Permet de définir le libellé du bouton de prise de photo présent sur la liste des ordres
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnelPhotoOrdre { get; set; }

        #endregion

        #region ActionRefusPrendreNouvellePhotoLivraison

        /// <summary>
        /// Permet de définir l'action à exécuter quand l'utilisateur refuse de prendre une nouvelle photo en livraison
        /// </summary>
        [XmlAttribute]
        public string ActionRefusPrendreNouvellePhotoLivraison { get; set; }

        #endregion

        #region CodesFamillesSousEtatPourInclusion

        /// <summary>
        /// Permet de ne montrer à l'utilisateur que les sous-états issus des familles définies par les codes
        /// </summary>
        [XmlAttribute]
        public string CodesFamillesSousEtatPourInclusion { get; set; }
        #endregion

        #region CodesFamillesSousEtatPourExclusion

        /// <summary>
        /// Permet de cacher à l'utilisateur les sous-états issus des familles définies par les codes
        /// </summary>
        [XmlAttribute]
        public string CodesFamillesSousEtatPourExclusion { get; set; }

        #endregion

        #region ActionSpecifiqueScanListeMission

        /// <summary>
        /// Permet de définir l'action à exécuter avant le scan de colis via le bouton du menu de la liste des missions
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueScanListeMission { get; set; }
        #endregion

        #region LibelleBoutonScanListeMission

        /// <summary>
        /// Permet de définir le libellé du bouton du scan de liste des missions
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonScanListeMission { get; set; }

        #endregion

        #region ActiverNavigationVersProchainPoint

        /// <summary>
        /// Permet d'activer la navigation vers le prochain point
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ActiverNavigationVersProchainPoint { get; set; }

        #endregion

        #region AutoriserDesattributionSiTravailEnCours

        /// <summary>
        /// Permet d'autoriser de désattribuer le véhicule en cours de navigation vers le prochain arrêt
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool AutoriserDesattributionSiTravailEnCours { get; set; }

        #endregion

        #region ActionOrdreDesattribuePendantTravail

        /// <summary>
        /// Permet de passer un code spécifique pour que les papillons soient colorés en orange dans la liste des missions
        /// </summary>
        [XmlAttribute]
        public string ActionOrdreDesattribuePendantTravail { get; set; }

        #endregion

        #region DateHeureDebutDeclarationTempsDeServiceUtc

        /// <summary>
        /// Permet de définir la date et heure de prise de service
        /// </summary>
        [XmlAttribute]
        public string DateHeureDebutDeclarationTempsDeServiceUtc { get; set; }

        #endregion

        #region DateHeureFinDeclarationTempsDeServiceUtc

        /// <summary>
        /// Permet de définir la date et heure de fin de service
        /// </summary>
        [XmlAttribute]
        public string DateHeureFinDeclarationTempsDeServiceUtc { get; set; }
        #endregion

        #region ChargerContraintesAdresses

        /// <summary>
        /// Permet de charger les contraintes d'adresse du jour
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ChargerContraintesAdresses { get; set; }

        #endregion

        #region ChargerModeDeDistribution

        /// <summary>
        /// Permet de charger les modes de distribution d'adresse du jour
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ChargerModeDeDistribution { get; set; }

        #endregion

        #region CodeSousEtatEnlevement

        /// <summary>
        /// Permet de définir un code de sous état spécifique pour les enlèvements standards
        /// </summary>
        [XmlAttribute]
        public string CodeSousEtatEnlevement { get; set; }

        #endregion

        #region CodeSousEtatLivraison
        /// <summary>
        /// Permet de définir un code de sous état spécifique pour les livraisons standards
        /// </summary>
        [XmlAttribute]
        public string CodeSousEtatLivraison { get; set; }

        #endregion

        #region LibelleBoutonAdditionnelMenuActionOrdre

        /// <summary>
        /// Permet de définir le libellé d'un bouton additionnel sur le menu d'action
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonAdditionnelMenuActionOrdre { get; set; }

        #endregion

        #region ActionBoutonAdditionnelMenuActionOrdre

        /// <summary>
        /// Permet de définir l'action à exécuter quand l'utilisateur appuie sur le bouton additionnel sur le menu d'action
        /// </summary>
        [XmlAttribute]
        public string ActionBoutonAdditionnelMenuActionOrdre { get; set; }

        #endregion

        #region ActionPopupNouvelleMission

        /// <summary>
        /// Permet de définir une action spécifique à exécuter quand l'utilisateur clique sur le bouton d'acceptation depuis la popup de nouvelle mission
        /// </summary>
        [XmlAttribute]
        public string ActionPopupNouvelleMission { get; set; }

        #endregion

        #region NomControleUtilisateurAuDessusListeMissionsSansMultiselection

        /// <summary>
        /// Permet de définir un contrôle à afficher au dessus de la liste des missions, quand la multisélection est désactivée
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurAuDessusListeMissionsSansMultiselection { get; set; }

        #endregion

        #region NomControleUtilisateurEnDessousListeMissionsSansMultiselection

        /// <summary>
        /// Permet de définir un contrôle à afficher en dessous de la liste des missions, quand la multisélection est désactivée
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurEnDessousListeMissionsSansMultiselection { get; set; }

        #endregion

        #region NomControleUtilisateurAuDessusListeMissionsAvecMultiselection

        /// <summary>
        /// Permet de définir un contrôle à afficher au dessus de la liste des missions, quand la multisélection est activée
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurAuDessusListeMissionsAvecMultiselection { get; set; }

        #endregion

        #region NomControleUtilisateurEnDessousListeMissionsAvecMultiselection

        /// <summary>
        /// Permet de définir un contrôle à afficher en dessous de la liste des missions, quand la multisélection est activée
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurEnDessousListeMissionsAvecMultiselection { get; set; }

        #endregion

        #region NomControleUtilisateurMenuPrincipal

        /// <summary>
        /// Permet de définir le nom du contrôle utilisateur qui sera colé dans l'onglet menu principal
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurMenuPrincipal { get; set; }

        #endregion

        #region GrouperMissionPar

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune
        /// </summary>
        [XmlAttribute]
        public string GrouperMissionPar { get; set; }

        #endregion

        #region GrouperPrestationsSauf

        /// <summary>
        /// Permet de grouper les prestations de missions par une propriété commune en excluant un ensemble de code
        /// </summary>
        [XmlAttribute]
        public string GrouperPrestationsSauf { get; set; }

        #endregion

        #region GrouperUniquementSurPrestations

        /// <summary>
        /// Permet de grouper les prestations de missions par une propriété commune en gardant uniquement la liste de codes
        /// </summary>
        [XmlAttribute]
        public string GrouperUniquementSurPrestations { get; set; }

        #endregion

        #region GrouperClientsSauf

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune en excluant un ensemble de code de client
        /// </summary>
        [XmlAttribute]
        public string GrouperClientsSauf { get; set; }

        #endregion

        #region GrouperUniquementSurClients

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune en gardant uniquement la liste de code de client
        /// </summary>
        [XmlAttribute]
        public string GrouperUniquementSurClients { get; set; }

        #endregion

        #region GrouperFamillesClientsSauf

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune en excluant un ensemble de code de famille de client
        /// </summary>
        [XmlAttribute]
        public string GrouperFamillesClientsSauf { get; set; }

        #endregion

        #region GrouperUniquementSurFamillesClients

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune en gardant uniquement la liste de code de famille de client
        /// </summary>
        [XmlAttribute]
        public string GrouperUniquementSurFamillesClients { get; set; }

        #endregion

        #region GrouperEtatsSauf

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune en excluant un ensemble de code d'état
        /// </summary>
        [XmlAttribute]
        public string GrouperEtatsSauf { get; set; }

        #endregion

        #region GrouperUniquementSurEtats

        /// <summary>
        /// Permet de grouper les missions sur la liste des missions par une propriété commune en gardant uniquement la liste de code d'état
        /// </summary>
        [XmlAttribute]
        public string GrouperUniquementSurEtats { get; set; }

        #endregion

        #region ActionSpecifiqueApresAcceptationOrdre

        /// <summary>
        /// Permet de définir une action à exécuter après l'acceptation d'ordre
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueApresAcceptationOrdre { get; set; }

        #endregion

        #region NomControleUtilisateurLigneHistorique

        /// <summary>
        /// Permet de définir le nom du contrôle qui sera affiché pour une ligne d'historique de mission
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurLigneHistorique { get; set; }

        #endregion

        #region NomControleUtilisateurBoutonsAdditionnelsDetailHistorique

        /// <summary>
        /// Permet de définir le nom du contrôle utilisateur qui sera affiché dans la zone des boutons additionnel du détail d'une mission historisée
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurBoutonsAdditionnelsDetailHistorique { get; set; }

        #endregion

        /// <summary>
        /// Permet de désactiver la restriction faite sur agence distribuante/chauffeur
        /// </summary>
        [XmlAttribute]
        public bool DesactiverRestrictionSurAgenceEtChauffeur { get; set; }

        /// <summary>
        /// Permet de charger tous les fragments
        /// </summary>
        [XmlAttribute]
        public bool ChargerTousLesFragments { get; set; }

        #region ChargerChauffeurAffecte

        /// <summary>
        /// Permet de charger les ordres affectés au chauffeur
        /// </summary>
        [XmlAttribute]
        public bool ChargerChauffeurAffecte { get; set; }

        #endregion

        #region ChargerLesColisDuFragmentParent

        /// <summary>
        /// Permet de charger les colis du fragment parent
        /// </summary>
        [XmlAttribute]
        public bool ChargerLesColisDuFragmentParent { get; set; }

        #endregion

        #region Sous-états d'enlèvement & Livraison

        /// <summary>
        /// Demander à l'utilisateur s'il prend les colis avec le menu d'actions
        /// </summary>
        [XmlAttribute]
        public bool AskForPickupSubstate { get; set; }

        /// <summary>
        /// Code des sous-états d'enlèvement concernés
        /// </summary>
        [XmlAttribute]
        public string PickupSubstateCodeMatch { get; set; }

        /// <summary>
        /// Code des familles de sous-états d'enlèvement concernés
        /// </summary>
        [XmlAttribute]
        public string PickupSubstateFamilyCodeMatch { get; set; }

        /// <summary>
        /// Demander à l'utilisateur s'il livre les colis avec le menu d'actions
        /// </summary>
        [XmlAttribute]
        public bool AskForDeliverySubstate { get; set; }

        /// <summary>
        /// Code des sous-états de livraison concernés
        /// </summary>
        [XmlAttribute]
        public string DeliverySubstateCodeMatch { get; set; }

        /// <summary>
        /// Code des familles de sous-états de livraison concernés
        /// </summary>
        [XmlAttribute]
        public string DeliverySubstateFamilyCodeMatch { get; set; }

        #endregion

        /// <summary>
        /// Masquer les boutons de message chat prédéfinis
        /// </summary>
        [XmlAttribute]
        public bool HideDefaultChatMessageButtons { get; set; }

        /// <summary>
        /// Remplacer le titre du détail de mission
        /// </summary>
        [XmlAttribute]
        public string MissionDetailTitle { get; set; }

        /// <summary>
        /// Désactiver la multi-sélection sur la liste des missions
        /// </summary>
        [XmlAttribute]
        public bool DisableMissionListMultiSelection { get; set; }

        #region Quantité colis

        /// <summary>
        /// Masquer la saisie de la quantité de colis sur le menu d'actions
        /// </summary>
        [XmlAttribute]
        public bool HidePackageQuantityUserInputActionMenu { get; set; }

        /// <summary>
        /// Masquer la saisie de la quantité de colis sur le tracking
        /// </summary>
        [XmlAttribute]
        public bool HidePackageQuantityUserInputTracking { get; set; }

        /// <summary>
        /// Forcer la quantité de colis à une valeur prédéfinie en utilisant le menu d'actions
        /// </summary>
        [XmlAttribute]
        public bool ForcePackageQuantityMenuAction { get; set; }

        /// <summary>
        /// Forcer la quantité de colis à cette valeur
        /// </summary>
        [XmlAttribute]
        public int ForcedPackageQuantityActionMenu { get; set; }

        /// <summary>
        /// Forcer la quantité de colis à une valeur prédéfinie en utilisant le tracking
        /// </summary>
        [XmlAttribute]
        public bool ForcePackageQuantityTracking { get; set; }

        /// <summary>
        /// Forcer la quantité de colis à cette valeur
        /// </summary>
        [XmlAttribute]
        public int ForcedPackageQuantityTracking { get; set; }

        #endregion
    }
}
