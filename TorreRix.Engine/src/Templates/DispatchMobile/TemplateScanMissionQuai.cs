using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    ///     Configuration pour la saisie d'un code-à-barres Unique
    /// </summary>
    [XmlType("TemplateScanMissionQuai", Namespace = "")]
    public class TemplateScanMissionQuai : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Without this default, a template whose XML omits the TypeCodeABarres attribute keeps
        /// UnOrdre as its barcode type.
        /// </summary>
        public TemplateScanMissionQuai()
        {
            // UnOrdre is one of the three types Validate accepts, so a template that leaves this
            // attribute unset passes the barcode-type check.
            TypeCodeABarres = ElementMetierEnum.UnOrdre;
        }

        /// <summary>
        /// Adds variables specific to the dock scan on top of those built by the base template.
        /// Neither the execution sub-mode nor the context changes the result, so every call returns
        /// the same single entry.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string sousModeExecution, WorkflowContext context)
        {
            var ret = new FlowDictionary<string, string>();

            // The key is passed as written, including its bracketed condition. Its value is the
            // return-button label. When LibelleBoutonRetour is null or blank, FirstNonBlank falls
            // back to the literal "scanOrdre", so the entry never depends on that attribute being
            // set.
            ret.Add("scanOrdre[=\"true\"]",
                ParsingTools.FirstNonBlank(new[] { LibelleBoutonRetour, "scanOrdre" }));
            return ret;
        }

        #region Properties

        /// <summary>
        ///     Titre:
        ///     Le titre de l'étape.
        /// </summary>
        [XmlAttribute]
        public string Titre { get; set; }

        /// <summary>
        ///     Action Après scan mission
        ///     Action à executer si option code à barres mission est demandé
        /// </summary>
        [XmlAttribute]
        public string ActionApresScanMission { get; set; }

        /// <summary>
        ///     Configuration Code à Barres Spécifique (format scan spéficique)
        /// </summary>
        [XmlAttribute]
        public string ConfigurationCodeABarresSpecifique { get; set; }

        /// <summary>
        ///     Ouvrir une transaction
        /// </summary>
        [XmlAttribute]
        public bool OuvrirUneTransaction { get; set; }

        /// <summary>
        ///     LibelleAdditionnel
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel { get; set; }

        /// <summary>
        ///     LibelleAdditionnel2
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel2 { get; set; }

        /// <summary>
        ///     LibelleAdditionnel3
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel3 { get; set; }

        /// <summary>
        ///     Rechargement TP
        ///     Si le backoffice ne charge pas le point de passage alors ce rechargement peut etre forcé
        /// </summary>
        [XmlAttribute]
        public bool ForcerTelechargementMission { get; set; }

        /// <summary>
        ///     spécifie que le point de passage doit être chargé
        /// </summary>
        [XmlAttribute]
        public bool ChargerPointDePassage { get; set; }

        /// <summary>
        ///     TypeCodeABarres:
        ///     Le controle à mettre à jour lorsqu'un code à barres est scanné.
        /// </summary>
        [XmlAttribute]
        public ElementMetierEnum TypeCodeABarres { get; set; }

        /// <summary>
        ///     Libell Bouton retour:
        ///     le libellé du bouton de retour.
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonRetour { get; set; }

        /// <summary>
        ///     AccepterDoublon:
        ///     Accepter les doublons.
        /// </summary>
        [XmlAttribute]
        public bool AccepterDoublon { get; set; }

        /// <summary>
        ///     spécifie que l'on ne fait pas de intervalle sur l'état et qu'il faut charger tous les ordres
        /// </summary>
        [XmlAttribute]
        public bool TousLesEtatsOrdres { get; set; }

        /// <summary>
        ///     spécifie que la tournée doit être chargée.
        /// </summary>
        [XmlAttribute]
        public bool ChargerTournee { get; set; }

        /// <summary>
        ///     spécifie que l'ongelt historique doit être chargé.
        /// </summary>
        [XmlAttribute]
        public bool ChargerHistorique { get; set; }

        /// <summary>
        ///     spécifie que la fiche doit etre chargé
        /// </summary>
        [XmlAttribute]
        public bool ChargerFichier { get; set; }

        /// <summary>
        ///     spécifie que l'exploitant doit être chargé
        /// </summary>
        [XmlAttribute]
        public bool ChargerExploitant { get; set; }

        /// <summary>
        ///     spécifie que la prestation doit être chargé
        /// </summary>
        [XmlAttribute]
        public bool ChargerPrestation { get; set; }

        /// <summary>
        ///     spécifie que les code adresses externes doivent être chargé
        /// </summary>
        [XmlAttribute]
        public bool ChargerCodesAdressesExternes { get; set; }

        /// <summary>
        ///     spécifie que les Lignes de tri adresses doivent être chargé
        /// </summary>
        [XmlAttribute]
        public bool ChargerLta { get; set; }

        /// <summary>
        ///     spécifie que les requetes de batch en cache doivent etre attendus si scan trop rapide
        /// </summary>
        [XmlAttribute]
        public bool AttendreSiRequetesEnCache { get; set; }

        /// <summary>
        ///     ScanEnContinu:
        ///     tronquer (>separateur) la chaine de scan et conserver que le début avant le séparator et la recopier dans le text
        /// zone
        /// pour que l'on puisse chainer les scans
        /// </summary>
        [XmlAttribute]
        public bool ScanEnContinu { get; set; }

        /// <summary>
        ///     Nom du control qui doit etre affiché pour la gestion des bouton additinnel si option multilabel active (par default
        ///     pour les ordre il s'agit de typeordreservice, pour les mission de typeprestation,
        /// donc plusieurs choix, si on doit faire une selection pour uniquement scan unique on peut ajouter un include vers le xslt
        /// unique
        /// note que pour le scan multilabel on force l'inclusion du xslt_multilabel
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurBoutonsAdditionnelsScanUnique { get; set; }

        /// <summary>
        ///     typescan spécifique defini dans le wf pour un scan donné. attention si mothode scan avancée MSA0170 ou MSA0167, la
        /// methode est ignorée et on utilise le typescan defini dans le wf, si vide alors utilisation formatspé, si le format
        /// spéficique est null alos validation classique
        /// </summary>
        [XmlAttribute]
        public string FormatSpecifiqueScan { get; set; }
        /// <summary>
        ///     Message custom s'il n'y a pas de mission
        /// Ce qui peut etre utile pour avoir le message gen0013par exemple qui dit de prendre contact en cas de mission manquante suite à incident
        /// </summary>
        [XmlAttribute]
        public string MessageCustomPasDeMissions { get; set; }
        #endregion

        /// <summary>
        /// Checks run in order and stop at the first failure, so only one error message reaches the
        /// user. The base validation runs only when both checks here pass.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // Only parcel, order or address barcodes are valid in dock-scan mode. Any other
            // ElementMetierEnum value is rejected before the base checks run.
            if (!new[] { ElementMetierEnum.UnColis, ElementMetierEnum.UnOrdre, ElementMetierEnum.UneAdresse }.Any(x => x == TypeCodeABarres))
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage =
                        string.Format(CultureInfo.InvariantCulture,
                            "Pour ce mode de fonctionnement, le type du code à Barres doit être de type {0}, {1} ou {2}",
                            ElementMetierEnum.UnColis, ElementMetierEnum.UnOrdre, ElementMetierEnum.UneAdresse)
                };
            }

            //on force qu on veut une action apres scan mission en mode scan quai
            if (ActionApresScanMission.IsNullOrWhiteSpace())
            {
                // A null, empty or whitespace-only ActionApresScanMission fails validation,
                // because dock-scan mode always needs a follow-up action after the mission scan.
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage =
                        "Pour ce mode de fonctionnement, l'action après scan mission doit être définie "
                };
            }

            // Runs the checks shared by all workflow templates, and only once the dock-scan rules
            // above have been met.
            return base.GetSetupError(context);
        }
    }
}
