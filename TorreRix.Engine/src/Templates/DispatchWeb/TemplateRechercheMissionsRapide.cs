using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Context.Data;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Templates.DispatchWeb
{
    /// <summary>
    /// Template pour la recherche rapide de missions
    /// </summary>
    [XmlType("TemplateRechercheMissionsRapide", Namespace = "")]
    [XmlInclude(typeof(OperateurLogiqueEnum))]
    public class TemplateRechercheMissionsRapide : WorkflowTemplateAbstract
    {
        #region Private Fields

        /// <summary>
        /// Action à exécuter quand on clique sur "Rechercher"
        /// </summary>
        private string actionApresRechercheReussie;

        /// <summary>
        /// Action à exécuter quand on clique sur "Rechercher" mais
        /// si auncue commande n'a été trouvée
        /// </summary>
        private string actionAucunResultat;

        /// <summary>
        /// Couleur de fond du bouton "Rechercher"
        /// </summary>
        private string couleurBoutonRechercher;

        /// <summary>
        /// Libellé instruction d'utilisation de la recherche rapide
        /// </summary>
        private string libelleInstructionRecherche;

        /// <summary>
        /// Libellé du premier sélecteur de la recherche rapide
        /// </summary>
        private string libelleRecherche1;

        /// <summary>
        /// Champ de recherche du premier sélecteur
        /// </summary>
        private ElementMetierEnum champRecherche1;

        /// <summary>
        /// Libellé du second sélecteur de la recherche rapide
        /// </summary>
        private string libelleRecherche2;

        /// <summary>
        /// Champ de recherche du second sélecteur
        /// </summary>
        private ElementMetierEnum champRecherche2;

        /// <summary>
        /// Separate from the flag of the same name in the web mission list template.
        /// </summary>
        private bool chargerClient;

        /// <summary>
        /// How the two search fields are combined; only checked when one field is unset.
        /// </summary>
        private OperateurLogiqueEnum operateurLogique;

        #endregion Private Fields

        #region Initialization Methods

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="TorreRix.Engine.Templates.DispatchWeb.TemplateRechercheMissionsRapide"/>.
        /// </summary>
        public TemplateRechercheMissionsRapide()
        {
            // VariableTemplate1 serves as the "no field chosen" marker: GetData rejects it for the
            // first field and treats it as an unused second field.
            this.ChampRecherche1 = ElementMetierEnum.VariableTemplate1;
            this.ChampRecherche2 = ElementMetierEnum.VariableTemplate1;
            // The default operator is "Et", which is the only kind accepted by GetData when just
            // one search field is set.
            this.OperateurLogique = OperateurLogiqueEnum.Et;
        }

        #endregion Initialization Methods

        #region Internal Overriden Methods

        /// <inheritdoc/>
        internal override FlowDictionary<string, string> GetDynamicProperties(string locale, WorkflowContext context)
        {
            FlowDictionary<string, string> dico = new FlowDictionary<string, string>();
            dico.Add("CouleurBoutonWorkflow", ParsingTools.FirstNonBlank(new string[] { this.CouleurBoutonRechercher, "[CouleurBoutonRechercher=\"\"]" }));
            return dico;
        }

        /// <inheritdoc/>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // The checks run in a fixed order and the first failure is returned, so only one error
            // message reaches the user per call.
            if (ActionApresRechercheReussie.IsNullOrWhiteSpace() == true)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = FlowEtLocalisation.ClefTemplateRecherceMissionRapideImpossibleSansTacheApresRechercheReussieMalConfigure
                };
            }

            if (this.LibelleInstructionRecherche.IsNullOrWhiteSpace() == true)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = FlowEtLocalisation.ClefTemplateRecherceMissionRapideRechercheImpossibleSansLibelle
                };
            }

            // The first field is mandatory; an unset first field stops here before the
            // supported-field check runs.
            if (this.ChampRecherche1 == ElementMetierEnum.VariableTemplate1)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = FlowEtLocalisation.ClefTemplateRecherceMissionRapideRechercheImpossibleChampPrincipalNonDefini
                };
            }
            else
            if (!ChampARechercherPossible(this.ChampRecherche1))
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, FlowEtLocalisation.ClefTemplateRecherceMissionRapideRechercheImpossibleChampPrincipalNonSupporte, this.ChampRecherche1)
                };
            }

            // The second field is optional: the unset marker skips the support check, any other
            // value must be in the supported list.
            if (ChampRecherche2 != ElementMetierEnum.VariableTemplate1 && !ChampARechercherPossible(this.ChampRecherche2))
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, FlowEtLocalisation.ClefTemplateRecherceMissionRapideRechercheImpossibleChampSecondaireNonSupporte, this.ChampRecherche2)
                };
            }

            // Both unset cannot reach this point, so equality here means the same real field was
            // chosen twice.
            if (this.ChampRecherche1 == this.ChampRecherche2)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = FlowEtLocalisation.ClefTemplateRecherceMissionRapideRechercheImpossibleChampPrincipalEtSecondaireIdentiques
                };
            }
            // Only the first branch can still be true here in practice, since an unset first field
            // has already been rejected; it covers an unset second field.
            if (this.ChampRecherche1 == ElementMetierEnum.VariableTemplate1 || this.ChampRecherche2 == ElementMetierEnum.VariableTemplate1)
            {
                // With a single field, "Ou" and "OuExclusif" have no second operand, so only "Et"
                // is allowed.
                if (OperateurLogique == OperateurLogiqueEnum.Ou || OperateurLogique == OperateurLogiqueEnum.OuExclusif)
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = FlowEtLocalisation.ClefTemplateRecherceMissionRapideTypeOperateurInvalide
                    };
                }
            }
            // All settings are valid; the actual search is left to the base template.
            return base.GetSetupError(context);
        }

        #endregion Internal Overriden Methods

        #region Private Methods

        /// <summary>
        /// Vérifie si l'on peut rechercher un type d'inforamtion donné
        /// </summary>
        /// <param name="Champ">champ à traiter</param>
        /// <returns>Vrai si l'on peut effectuer la recherche sur le champ considéré
        /// , faux sinon</returns>
        private static bool ChampARechercherPossible(ElementMetierEnum Champ)
        {
            // Whitelist of fields the quick search can filter on; adding a field here makes it
            // accepted for both search selectors.
            bool retour = Champ.Any(
                    ElementMetierEnum.FiltreRecepisse,
                    ElementMetierEnum.FiltreReference1,
                    ElementMetierEnum.FiltreReference2,
                    ElementMetierEnum.FiltreReference3,
                    ElementMetierEnum.FiltreIdOm,
                    ElementMetierEnum.FiltreTrackId,
                    ElementMetierEnum.AttributCodeABarres,
                    ElementMetierEnum.FiltreCodeClient,
                    ElementMetierEnum.MissionJMoinsDates,
                    ElementMetierEnum.MissionJMoinsNMinutes,
                    ElementMetierEnum.MissionJPlusDates,
                    ElementMetierEnum.MissionJPlusNMinutes,
                    ElementMetierEnum.CodePostalEnlevement,
                    ElementMetierEnum.CodePostalLivraison);
            return retour;
        }

        #endregion Private Methods

        #region Public Attributes

        /// <summary>
        /// Obtient ou définit l'action à exécuter quand on clique sur "Rechercher"
        /// </summary>
        [XmlAttribute]
        public string ActionApresRechercheReussie
        {
            get { return this.actionApresRechercheReussie; }
            set { this.actionApresRechercheReussie = value; }
        }

        /// <summary>
        /// Obtient ou définit l'action à exécuter quand on clique sur "Rechercher" mais si aucune mission n'a été trouvée
        /// </summary>
        [XmlAttribute]
        public string ActionAucunResultat
        {
            get { return this.actionAucunResultat; }
            set { this.actionAucunResultat = value; }
        }

        /// <summary>
        /// Obtient ou défini la couleur de fond des boutons "Rechercher"
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonRechercher
        {
            get { return this.couleurBoutonRechercher; }
            set { this.couleurBoutonRechercher = value; }
        }

        /// <summary>
        /// Obtient ou définit le libellé d'instruction pour les filtres de recherches de la recherche rapide
        /// </summary>
        [XmlAttribute]
        public string LibelleInstructionRecherche
        {
            get { return this.libelleInstructionRecherche; }
            set { this.libelleInstructionRecherche = value; }
        }

        /// <summary>
        /// Obtient ou définit le libellé du premier filtre de recherche
        /// </summary>
        [XmlAttribute]
        public string LibelleRecherche1
        {
            get { return this.libelleRecherche1; }
            set { this.libelleRecherche1 = value; }
        }

        /// <summary>
        /// Obtient ou défini le type d'information du premier filtre de recherche
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ChampRecherche1
        {
            get { return this.champRecherche1; }
            set { this.champRecherche1 = value; }
        }

        /// <summary>
        /// Obtient ou définit le libellé du second filtre de recherche
        /// </summary>
        [XmlAttribute]
        public string LibelleRecherche2
        {
            get { return this.libelleRecherche2; }
            set { this.libelleRecherche2 = value; }
        }

        /// <summary>
        /// Obtient ou défini le type d'information du second filtre de recherche
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum ChampRecherche2
        {
            get { return this.champRecherche2; }
            set { this.champRecherche2 = value; }
        }

        [XmlAttribute]
        public bool ChargerClient
        {
            get { return this.chargerClient; }
            set { this.chargerClient = value; }
        }

        [XmlAttribute]
        public OperateurLogiqueEnum OperateurLogique
        {
            get { return this.operateurLogique; }
            set { this.operateurLogique = value; }
        }

        #endregion Public Attributes
    }
}
