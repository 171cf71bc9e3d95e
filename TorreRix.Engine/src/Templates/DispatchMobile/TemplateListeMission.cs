/*
 * Holds the settings of a mission list workflow template, read from and written to XML, and turns
 * some of them into values the workflow engine reads at run time. Each setting is a private field
 * behind a plain property marked as an XML attribute, so a template is one element with one
 * attribute per property. The constructor seeds defaults that stay in place whenever the matching
 * attribute is absent, because XmlSerializer runs the parameterless constructor before it applies
 * attributes. GetDynamicProperties maps fixed keys to control names and labels, choosing
 * configured values before built-in fallbacks. GetSetupError rejects a template whose ActionOrdre
 * is blank before handing over to the base class checks.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// The XML type name is fixed here with an empty namespace, so renaming the class does not
    /// change how stored templates are matched. Renaming a property does change it, because each
    /// attribute takes its property's name.
    /// </summary>
    [XmlType("TemplateListeMission", Namespace = "")]
    public class TemplateListeMission : WorkflowTemplateAbstract
    {
        #region Private variables

        /// <summary>
        /// These two hooks are kept as raw strings; nothing in this class reads or interprets them
        /// beyond storing them.
        /// </summary>
        private string actionAvantActivationMultiSelection;
        private string actionAvantDesactivationMultiSelection;
        private string actionSpecifiqueAvantAcceptationOrdre;
        private string infoAdditionnelleEnlevement;
        private string infoAdditionnelleLivraison;
        private string actionRafraichir;
        private string actionChargementFormulaire;
        private string actionBoutonRafraichissementSpecifique;
        /// <summary>
        /// The order-related actions below are stored as given; only actionOrdre is checked by
        /// GetSetupError.
        /// </summary>
        private string actionAccepterOrdre;
        private string actionOrdreMultiple;
        /// <summary>
        /// This is the one field GetSetupError requires. When actionOrdreMultiple is also set, that
        /// value takes precedence in GetDynamicProperties.
        /// </summary>
        private string actionOrdre;
        private string actionClickPassage;
        private bool desactiverMultiSelection;
        /// <summary>
        /// This field is set explicitly in the constructor, as are the sort, limit, map provider
        /// and route count fields below. Any field not set there starts as null, false or zero.
        /// </summary>
        private ShipmentDisplayEnum typeAffichageForce;
        private string tri;
        /// <summary>
        /// The constructor sets this to 500. No range check is applied here, so zero or negative
        /// values from XML are stored as given.
        /// </summary>
        private int limiteAffichage;
        private bool ouvrirUneTransaction;
        private bool desactiverScanMission;
        private PointVisualSortEnum triVisuelDesPassages;
        private string actionBoutonAdditionnel;
        private string libelleBoutonAdditionnel;
        private bool afficherEtatConnexion;
        private bool masquerPictogrammes;
        private string affichageNumeroCustom;
        private string affichageAdresseCustom;
        private string affichageNomCustom;
        private string enteteLivraison;
        private string enteteEnlevement;
        private string affichageActionCustomListeMission;
        /// <summary>
        /// This grouping key for tracked passages is separate from grouperMissionPar further down.
        /// </summary>
        private string grouperPassageTrackePar;
        private bool afficherLesMissionSurLaCarte;
        private bool afficherLesRoutesSurCarto;
        private bool afficherBoutonCentrerSurCarto;
        private bool afficherPositionChauffeurCarto;
        /// <summary>
        /// The constructor sets this to the Systeme member.
        /// </summary>
        private FournisseurCartoEnum fournisseurCarto;
        private bool afficherNavigationCarto;
        private string actionCustomClicOrdreCarto;
        /// <summary>
        /// The constructor sets this to 4. The flag on the next line starts as false.
        /// </summary>
        private int nombreDeRoutePourAffichage;
        private bool limiterAffichageDesRoutesAuChargement;
        private string affichageDateCustom;
        private string actionSpecifiqueScan;
        private string libelleBoutonScan;
        /// <summary>
        /// These four user control names cover the positions above and below the list, with and
        /// without multi-selection. GetDynamicProperties substitutes names built from the control
        /// prefix when any of them is blank.
        /// </summary>
        private string nomControleUtilisateurAuDessusSansMultiselection;
        private string nomControleUtilisateurEnDessousSansMultiselection;
        private string nomControleUtilisateurAuDessusAvecMultiselection;
        private string nomControleUtilisateurEnDessousAvecMultiselection;
        private bool ignoreEmptyAddressPartInGroupedTransport;
        private bool displayCompleteAddressOfFirstGroupedTransport;
        /// <summary>
        /// The grouping filters here are kept as unparsed strings; this class neither splits nor
        /// validates them.
        /// </summary>
        private string grouperMissionPar;
        private string grouperPrestationsSaufs;
        private string grouperUniquementSurPrestations;
        private string grouperClientsSauf;
        private string grouperUniquementSurClients;
        private string grouperFamillesClientsSauf;
        private string grouperUniquementSurFamillesClients;
        private string grouperEtatsSauf;
        private string grouperUniquementSurEtats;
        private bool hideReorganizeWaypointsButton;

        #endregion

        #region Constructor

        /// <summary>
        /// XmlSerializer calls this before it applies attributes, so these assignments are the
        /// values a template gets when its XML omits the attribute. Three map flags default to
        /// true, and every other bool stays false.
        /// </summary>
        public TemplateListeMission()
        {
            // These assignments go through plain setters, so each has the same effect as writing
            // the field directly.
            this.TypeAffichageForce = ShipmentDisplayEnum.Defaut;
            this.TriVisuelDesPassages = PointVisualSortEnum.Aucun;
            this.LimiteAffichage = 500;
            this.FournisseurCarto = FournisseurCartoEnum.Systeme;
            this.AfficherBoutonCentrerSurCarto = true;
            this.AfficherPositionChauffeurCarto = true;
            this.AfficherNavigationCarto = true;
            this.NombreDeRoutePourAffichage = 4;
        }

        #endregion

        #region Public props

        /// <summary>
        /// String properties that are null are left out when the template is written. The bool, int
        /// and enum properties are written even when they hold their defaults.
        /// </summary>
        [XmlAttribute]
        public string ActionAvantActivationMultiSelection
        {
            get { return actionAvantActivationMultiSelection; }

            set { actionAvantActivationMultiSelection = value; }
        }        
        [XmlAttribute]
        public string ActionAvantDesactivationMultiSelection
        {
            get { return actionAvantDesactivationMultiSelection; }

            set { actionAvantDesactivationMultiSelection = value; }
        }

        [XmlAttribute]
        public string ActionSpecifiqueAvantAcceptationOrdre
        {
            get { return actionSpecifiqueAvantAcceptationOrdre; }

            set { actionSpecifiqueAvantAcceptationOrdre = value; }
        }

        [XmlAttribute]
        public string InfoAdditionnelleEnlevement
        {
            get { return infoAdditionnelleEnlevement; }

            set { infoAdditionnelleEnlevement = value; }
        }

        [XmlAttribute]
        public string InfoAdditionnelleLivraison
        {
            get { return infoAdditionnelleLivraison; }

            set { infoAdditionnelleLivraison = value; }
        }

        [XmlAttribute]
        public string ActionRafraichir
        {
            get { return actionRafraichir; }

            set { actionRafraichir = value; }
        }

        [XmlAttribute]
        public string ActionChargementFormulaire
        {
            get { return actionChargementFormulaire; }

            set { actionChargementFormulaire = value; }
        }

        [XmlAttribute]
        public string ActionBoutonRafraichissementSpecifique
        {
            get { return actionBoutonRafraichissementSpecifique; }

            set { actionBoutonRafraichissementSpecifique = value; }
        }

        [XmlAttribute]
        public string ActionAccepterOrdre
        {
            get { return actionAccepterOrdre; }

            set { actionAccepterOrdre = value; }
        }

        [XmlAttribute]
        public string ActionOrdreMultiple
        {
            get { return actionOrdreMultiple; }

            // This value is the first choice for the ActionOrdre entry built in
            // GetDynamicProperties.
            set { actionOrdreMultiple = value; }
        }

        [XmlAttribute]
        public string ActionOrdre
        {
            get { return actionOrdre; }

            // GetSetupError requires this property. Being set is not enough for it to reach the
            // engine, because GetDynamicProperties prefers ActionOrdreMultiple when that is filled
            // in.
            set { actionOrdre = value; }
        }

        [XmlAttribute]
        public string ActionClickPassage
        {
            get { return actionClickPassage; }

            set { actionClickPassage = value; }
        }

        /// <summary>
        /// GetDynamicProperties does not read this flag. It still resolves the multi-selection
        /// control names whether the flag is true or false.
        /// </summary>
        [XmlAttribute]
        public bool DesactiverMultiSelection
        {
            get { return desactiverMultiSelection; }

            set { desactiverMultiSelection = value; }
        }

        [XmlAttribute]
        public ShipmentDisplayEnum TypeAffichageForce
        {
            get { return typeAffichageForce; }

            set { typeAffichageForce = value; }
        }

        /// <summary>
        /// This is stored as a free-form string with no parsing or validation here.
        /// </summary>
        [XmlAttribute]
        public string Tri
        {
            get { return tri; }

            set { tri = value; }
        }

        /// <summary>
        /// An XML value that is not a valid int makes deserialization fail rather than falling back
        /// to 500.
        /// </summary>
        [XmlAttribute]
        public int LimiteAffichage
        {
            get { return limiteAffichage; }

            set { limiteAffichage = value; }
        }

        [XmlAttribute]
        public bool OuvrirUneTransaction
        {
            get { return ouvrirUneTransaction; }

            set { ouvrirUneTransaction = value; }
        }

        [XmlAttribute]
        public bool DesactiverScanMission
        {
            get { return desactiverScanMission; }

            set { desactiverScanMission = value; }
        }

        /// <summary>
        /// The constructor sets this to the Aucun member. An XML value that names no member of the
        /// enum makes deserialization fail.
        /// </summary>
        [XmlAttribute]
        public PointVisualSortEnum TriVisuelDesPassages
        {
            get { return triVisuelDesPassages; }

            set { triVisuelDesPassages = value; }
        }

        [XmlAttribute]
        public string ActionBoutonAdditionnel
        {
            get { return actionBoutonAdditionnel; }

            set { actionBoutonAdditionnel = value; }
        }

        [XmlAttribute]
        public string LibelleBoutonAdditionnel
        {
            get { return libelleBoutonAdditionnel; }

            set { libelleBoutonAdditionnel = value; }
        }

        [XmlAttribute]
        public bool AfficherEtatConnexion
        {
            get { return afficherEtatConnexion; }

            set { afficherEtatConnexion = value; }
        }

        [XmlAttribute]
        public bool MasquerPictogrammes
        {
            get { return masquerPictogrammes; }

            set { masquerPictogrammes = value; }
        }

        [XmlAttribute]
        public string AffichageNumeroCustom
        {
            get { return affichageNumeroCustom; }

            set { affichageNumeroCustom = value; }
        }

        [XmlAttribute]
        public string AffichageAdresseCustom
        {
            get { return affichageAdresseCustom; }

            set { affichageAdresseCustom = value; }
        }

        [XmlAttribute]
        public string AffichageNomCustom
        {
            get { return affichageNomCustom; }

            set { affichageNomCustom = value; }
        }

        [XmlAttribute]
        public string EnteteLivraison
        {
            get { return enteteLivraison; }

            set { enteteLivraison = value; }
        }

        [XmlAttribute]
        public string EnteteEnlevement
        {
            get { return enteteEnlevement; }

            set { enteteEnlevement = value; }
        }

        /// <summary>
        /// This is a free-form string, stored as given.
        /// </summary>
        [XmlAttribute]
        public string AffichageActionCustomListeMission
        {
            get { return affichageActionCustomListeMission; }

            set { affichageActionCustomListeMission = value; }
        }

        [XmlAttribute]
        public string GrouperPassageTrackePar
        {
            get { return grouperPassageTrackePar; }

            set { grouperPassageTrackePar = value; }
        }

        /// <summary>
        /// This flag has no constructor default, so it is false unless the XML sets it, unlike the
        /// three map flags further down that start as true.
        /// </summary>
        [XmlAttribute]
        public bool AfficherLesMissionSurLaCarte
        {
            get { return afficherLesMissionSurLaCarte; }

            set { afficherLesMissionSurLaCarte = value; }
        }

        [XmlAttribute]
        public bool AfficherLesRoutesSurCarto
        {
            get { return afficherLesRoutesSurCarto; }

            set { afficherLesRoutesSurCarto = value; }
        }

        [XmlAttribute]
        public bool AfficherBoutonCentrerSurCarto
        {
            get { return afficherBoutonCentrerSurCarto; }

            set { afficherBoutonCentrerSurCarto = value; }
        }

        [XmlAttribute]
        public bool AfficherPositionChauffeurCarto
        {
            get { return afficherPositionChauffeurCarto; }

            set { afficherPositionChauffeurCarto = value; }
        }

        /// <summary>
        /// Enum values are written and read by member name, so renaming a FournisseurCartoEnum
        /// member breaks existing XML that uses the old name.
        /// </summary>
        [XmlAttribute]
        public FournisseurCartoEnum FournisseurCarto
        {
            get { return fournisseurCarto; }

            set { fournisseurCarto = value; }
        }

        [XmlAttribute]
        public bool AfficherNavigationCarto
        {
            get { return afficherNavigationCarto; }

            set { afficherNavigationCarto = value; }
        }

        [XmlAttribute]
        public string ActionCustomClicOrdreCarto
        {
            get { return actionCustomClicOrdreCarto; }

            set { actionCustomClicOrdreCarto = value; }
        }

        /// <summary>
        /// This defaults to 4 and, like LimiteAffichage, is stored without any range check.
        /// </summary>
        [XmlAttribute]
        public int NombreDeRoutePourAffichage
        {
            get { return nombreDeRoutePourAffichage; }

            set { nombreDeRoutePourAffichage = value; }
        }

        [XmlAttribute]
        public bool LimiterAffichageDesRoutesAuChargement
        {
            get { return limiterAffichageDesRoutesAuChargement; }

            set { limiterAffichageDesRoutesAuChargement = value; }
        }

        [XmlAttribute]
        public string AffichageDateCustom
        {
            get { return affichageDateCustom; }

            set { affichageDateCustom = value; }
        }

        [XmlAttribute]
        public string ActionSpecifiqueScan
        {
            get { return actionSpecifiqueScan; }

            set { actionSpecifiqueScan = value; }
        }

        /// <summary>
        /// When this is blank, GetDynamicProperties replaces it with the literal label "Scan".
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonScan
        {
            get { return libelleBoutonScan; }

            set { libelleBoutonScan = value; }
        }

        /// <summary>
        /// When this is blank, the control name falls back to controlPrefix followed by
        /// ".NoMultiSelect-TopButton1".
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurAuDessusSansMultiselection
        {
            get { return nomControleUtilisateurAuDessusSansMultiselection; }

            set { nomControleUtilisateurAuDessusSansMultiselection = value; }
        }

        [XmlAttribute]
        public string NomControleUtilisateurEnDessousSansMultiselection
        {
            get { return nomControleUtilisateurEnDessousSansMultiselection; }

            set { nomControleUtilisateurEnDessousSansMultiselection = value; }
        }

        [XmlAttribute]
        public string NomControleUtilisateurAuDessusAvecMultiselection
        {
            get { return nomControleUtilisateurAuDessusAvecMultiselection; }

            set { nomControleUtilisateurAuDessusAvecMultiselection = value; }
        }

        /// <summary>
        /// When this is blank, the control name falls back to controlPrefix followed by
        /// ".MultiSelect-BottomButton1".
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurEnDessousAvecMultiselection
        {
            get { return nomControleUtilisateurEnDessousAvecMultiselection; }

            set { nomControleUtilisateurEnDessousAvecMultiselection = value; }
        }

        /// <summary>
        /// This flag has no constructor default, so it is false unless the XML sets it.
        /// </summary>
        [XmlAttribute]
        public bool IgnoreEmptyAddressPartInGroupedTransport
        {
            get { return ignoreEmptyAddressPartInGroupedTransport; }

            set { ignoreEmptyAddressPartInGroupedTransport = value; }
        }

        [XmlAttribute]
        public bool DisplayCompleteAddressOfFirstGroupedTransport
        {
            get { return displayCompleteAddressOfFirstGroupedTransport; }

            set { displayCompleteAddressOfFirstGroupedTransport = value; }
        }

        [XmlAttribute]
        public string GrouperMissionPar
        {
            get { return grouperMissionPar; }

            set { grouperMissionPar = value; }
        }

        /// <summary>
        /// The attribute name GrouperPrestationsSauf comes from this property, not from its backing
        /// field grouperPrestationsSaufs. Stored XML therefore uses the property's spelling.
        /// </summary>
        [XmlAttribute]
        public string GrouperPrestationsSauf
        {
            get { return grouperPrestationsSaufs; }

            set { grouperPrestationsSaufs = value; }
        }

        [XmlAttribute]
        public string GrouperUniquementSurPrestations
        {
            get { return grouperUniquementSurPrestations; }

            set { grouperUniquementSurPrestations = value; }
        }

        [XmlAttribute]
        public string GrouperClientsSauf
        {
            get { return grouperClientsSauf; }

            set { grouperClientsSauf = value; }
        }

        [XmlAttribute]
        public string GrouperUniquementSurClients
        {
            get { return grouperUniquementSurClients; }

            set { grouperUniquementSurClients = value; }
        }

        [XmlAttribute]
        public string GrouperFamillesClientsSauf
        {
            get { return grouperFamillesClientsSauf; }

            set { grouperFamillesClientsSauf = value; }
        }

        [XmlAttribute]
        public string GrouperUniquementSurFamillesClients
        {
            get { return grouperUniquementSurFamillesClients; }

            set { grouperUniquementSurFamillesClients = value; }
        }

        [XmlAttribute]
        public string GrouperEtatsSauf
        {
            get { return grouperEtatsSauf; }

            set { grouperEtatsSauf = value; }
        }

        [XmlAttribute]
        public string GrouperUniquementSurEtats
        {
            get { return grouperUniquementSurEtats; }

            set { grouperUniquementSurEtats = value; }
        }

        /// <summary>
        /// This flag has no constructor default, so it is false unless the XML sets it.
        /// </summary>
        [XmlAttribute]
        public bool HideReorganizeWaypointsButton
        {
            get { return hideReorganizeWaypointsButton; }

            set { hideReorganizeWaypointsButton = value; }
        }

        #endregion

        #region Methods private

        /// <summary>
        /// This builds a fresh dictionary on every call from the current property values; contexte
        /// is not read here. Each entry passes its candidates to ParsingTools.FirstNonBlank in
        /// priority order, with the configured value first and the fallback second. For example,
        /// with controlPrefix "Liste" and no single-selection top control configured, the fallback
        /// candidate for CheckBoxInUB1_1 is "Liste.NoMultiSelect-TopButton1". A null prefix gives
        /// ".NoMultiSelect-TopButton1", because C# string concatenation treats null as empty.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string controlPrefix, WorkflowContext contexte)
        {
            var availableControls = new FlowDictionary<string, string>();
            // The keys ending in UB1 take the names for the list without multi-selection, and the
            // pair ending in UB2 takes the names with it. The suffix _1 is the control above the
            // list and _2 the one below.
            availableControls.Add("CheckBoxInUB1_1", ParsingTools.FirstNonBlank(new string[] { this.NomControleUtilisateurAuDessusSansMultiselection, controlPrefix + ".NoMultiSelect-TopButton1" }));
            availableControls.Add("CheckBoxInUB1_2", ParsingTools.FirstNonBlank(new string[] { this.NomControleUtilisateurEnDessousSansMultiselection, controlPrefix + ".NoMultiSelect-BottomButton1" }));

            // These entries are added whatever the value of DesactiverMultiSelection, so consumers
            // always find all four control keys.
            availableControls.Add("CheckBoxInUB2_1", ParsingTools.FirstNonBlank(new string[] { this.NomControleUtilisateurAuDessusAvecMultiselection, controlPrefix + ".MultiSelect-TopButton1" }));
            availableControls.Add("CheckBoxInUB2_2", ParsingTools.FirstNonBlank(new string[] { this.NomControleUtilisateurEnDessousAvecMultiselection, controlPrefix + ".MultiSelect-BottomButton1" }));

            // Both candidates here are configured values, with ActionOrdreMultiple ahead of
            // ActionOrdre under the key "ActionOrdre". Setting ActionOrdreMultiple therefore
            // changes what this key carries, even though GetSetupError checks only ActionOrdre.
            availableControls.Add("ActionOrdre", ParsingTools.FirstNonBlank(new string[] { this.ActionOrdreMultiple, this.ActionOrdre }));
            // The fallback here is a fixed label, not a name derived from controlPrefix.
            availableControls.Add("LibelleBoutonScan", ParsingTools.FirstNonBlank(new string[] { this.LibelleBoutonScan, "Scan" }));

            // The caller receives a new instance each time, so changes it makes do not reach this
            // template.
            return availableControls;
        }

        /// <summary>
        /// This override checks only whether ActionOrdre is blank; every other setup check comes
        /// from the base implementation. The base is reached only when ActionOrdre is filled in, so
        /// a missing ActionOrdre is the only error reported in that case.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext contexte)
        {
            // On vérifie que les commandes sont renseignées lorsque la template est utilisée                
            if (this.ActionOrdre.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "Le paramètre 'Action commande' est obligatoire lorsque la template '{0}' utilisée." };

            // The base result is returned unchanged, whatever it reports.
            return base.GetSetupError(contexte);
        }

        #endregion
    }
}
