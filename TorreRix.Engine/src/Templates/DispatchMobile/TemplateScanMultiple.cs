using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// An empty XML namespace lets this type be read from workflow XML elements that carry no
    /// namespace. Every public property is an XmlAttribute, so a property added without one would
    /// be serialized as a child element instead.
    /// </summary>
    [XmlType(Namespace = "")]
    public class TemplateScanMultiple : WorkflowTemplateAbstract
    {

#pragma warning disable CS1591

        /// <summary>
        /// Every field starts out null for strings and false for bools. A missing XML attribute
        /// leaves the value unset, and the defaults are only applied in GetTranslatableProperties.
        /// </summary>
        private string _nomControleUtilisateurEcranDeScan;
        private string _title;
        private string _actionApresScan;
        private string _actionAnnuler;
        private string _actionFin;
        private string _actionRafraichir;
        private string _actionBoutonRafraichir;
        private string _libelleScan;
        private string _libelleAdditionnel;
        private string _libelleAdditionnel2;
        private string _libelleAdditionnel3;
        private string _couleurLibelleAdditionnel;
        private string _couleurLibelleAdditionnel2;
        private string _couleurLibelleAdditionnel3;
        private string _libelleBoutonScan;
        /// <summary>
        /// Although the name refers to cancelling a scan, the summary on the property describes
        /// asking for confirmation before a barcode is deleted. ConfirmerSuppression below carries
        /// a similar description.
        /// </summary>
        private bool _autoriserAnnulationScan;
        private string _libelleBoutonFin;
        private string _endButtonBackgroundColor;
        private string _libelleBoutonAnnuler;
        private string _cancelButtonBackgroundColor;
        private bool _confirmerSuppression;
        private string _titreFenetreAnnulation;
        /// <summary>
        /// AnnulationAvecTampon and ConfirmationAnnulation are independent flags. The code does not
        /// check them against each other or against ActionApresAnnulation.
        /// </summary>
        private bool _annulationAvecTampon;
        private bool _confirmationAnnulation;
        private string _actionApresAnnulation;
        private bool _afficherDernierCodeABarres;
        private string _libelleBoutonRetour;
        private string _libelleBoutonOptionnel;
        private string _couleurBoutonOptionnel;
        private string _actionBoutonOptionnel;
        /// <summary>
        /// This flag is stored even when ActionBoutonOptionnel is blank; its description says it
        /// only makes sense once that action is set.
        /// </summary>
        private bool _ecranAttenteBoutonOptionnel;
        private string _couleurBoutonValider;
        private string _couleurBoutonScan;
        private string _scanCancellationLabel;
        private string _libelleBoutonOptionnel2;
        private string _couleurBoutonOptionnel2;
        private string _actionBoutonOptionnel2;
        /// <summary>
        /// The second optional button follows the same pattern as the first, with its own label,
        /// colour, action and waiting-screen flag.
        /// </summary>
        private bool _ecranAttenteBoutonOptionnel2;

        /// <summary>
        /// This builds the strings and colours handed to translation, resolving fallbacks at call
        /// time rather than when the object is deserialized. The workingDirectory and context
        /// parameters are not read here.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string workingDirectory, WorkflowContext context)
        {
            // Each entry keeps the configured value when it is non-blank and otherwise falls back
            // to an engine default, so translation always gets a text even for attributes left out
            // of the XML. The keys are the property names taken with nameof, so renaming a
            // property also renames its translation key.
            var translatableProperties = new FlowDictionary<string, string>();
            // The cancel action falls back to ActionMenuParent, which WorkflowTemplateAbstract
            // provides. A screen with no explicit cancel action therefore still has somewhere to
            // return to, provided the parent menu is set.
            translatableProperties.Add(nameof(ActionAnnuler), ParsingTools.FirstNonBlank(new string[] { ActionAnnuler, ActionMenuParent }));
            translatableProperties.Add(nameof(LibelleScan), ParsingTools.FirstNonBlank(new string[] { LibelleScan, FlowEngineOptions.Default.DefaultMessageScanPrompt }));
            translatableProperties.Add(nameof(LibelleBoutonFin), ParsingTools.FirstNonBlank(new string[] { LibelleBoutonFin, Parameters.DefaultEndScanButtonLabel }));
            translatableProperties.Add(nameof(LibelleBoutonAnnuler), ParsingTools.FirstNonBlank(new string[] { LibelleBoutonAnnuler, Parameters.DefaultCancelScanButtonLabel }));
            // The cancel dialog title falls back to the same default as the cancel button label,
            // so with neither attribute set the button and the dialog title read alike.
            translatableProperties.Add(nameof(TitreFenetreAnnulation), ParsingTools.FirstNonBlank(new string[] { TitreFenetreAnnulation, Parameters.DefaultCancelScanButtonLabel }));
            translatableProperties.Add(nameof(LibelleBoutonRetour), ParsingTools.FirstNonBlank(new string[] { LibelleBoutonRetour, Parameters.DefaultBackButtonLabel }));
            translatableProperties.Add(nameof(LibelleBoutonScan), ParsingTools.FirstNonBlank(new string[] { LibelleBoutonScan, Parameters.DefaultScanButtonLabel }));
            // Colours pass through this translatable map as well, so a colour that is set only as
            // an engine default still reaches the screen.
            translatableProperties.Add(nameof(CouleurBoutonValider), ParsingTools.FirstNonBlank(new string[] { CouleurBoutonValider, FlowEngineOptions.Default.DefaultBackgroundColorButtonValid }));
            translatableProperties.Add(nameof(CouleurBoutonScan), ParsingTools.FirstNonBlank(new string[] { CouleurBoutonScan, Parameters.DefaultScanButtonBackgroundColor }));
            // The end button falls back to the save button colour default, which matches this
            // property's own description of it as the save button.
            translatableProperties.Add(nameof(EndButtonBackgroundColor), ParsingTools.FirstNonBlank(new string[] { EndButtonBackgroundColor, Parameters.DefaultSaveButtonBackgroundColor }));
            // The three additional labels share a single default colour, but each one can be
            // overridden on its own.
            translatableProperties.Add(nameof(CouleurLibelleAdditionnel), ParsingTools.FirstNonBlank(new string[] { CouleurLibelleAdditionnel, FlowEngineOptions.Default.AdditionalInformationDefaultColor }));
            translatableProperties.Add(nameof(CouleurLibelleAdditionnel2), ParsingTools.FirstNonBlank(new string[] { CouleurLibelleAdditionnel2, FlowEngineOptions.Default.AdditionalInformationDefaultColor }));
            translatableProperties.Add(nameof(CouleurLibelleAdditionnel3), ParsingTools.FirstNonBlank(new string[] { CouleurLibelleAdditionnel3, FlowEngineOptions.Default.AdditionalInformationDefaultColor }));
            // Three-level fallback: an explicit cancellation prompt wins, then the ordinary scan
            // prompt, then the engine default for scan cancellation. The second level is the raw
            // LibelleScan, not the value resolved just above, so an empty LibelleScan skips
            // straight to the cancellation default rather than to DefaultMessageScanPrompt.
            translatableProperties.Add(nameof(ScanCancellationLabel), ParsingTools.FirstNonBlank(new string[] { ScanCancellationLabel, LibelleScan, Parameters.DefaultMessageScanPromptForScanCancellation }));

            return translatableProperties;
        }


        /// <summary>
        /// Le nom du controle resultat a utiliser pour la saisie.
        /// </summary>
        [XmlAttribute]
        public string NomControleUtilisateurEcranDeScan
        {
            get
            {
                return _nomControleUtilisateurEcranDeScan;
            }
            set
            {
                _nomControleUtilisateurEcranDeScan = value;
            }
        }

        /// <summary>
        /// Le titre de l'ecran
        /// </summary>
        [XmlAttribute]
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// L'action a déclencher lorsque le code est scanné
        /// </summary>
        [XmlAttribute]
        public string ActionApresScan
        {
            get
            {
                return _actionApresScan;
            }
            set
            {
                _actionApresScan = value;
            }
        }

        /// <summary>
        /// L'action à déclencher lorsqu'on clique sur le bouton anuler
        /// </summary>
        [XmlAttribute]
        public string ActionAnnuler
        {
            get
            {
                return _actionAnnuler;
            }
            set
            {
                _actionAnnuler = value;
            }
        }

        /// <summary>
        /// L'action à déclencher pour terminer la saisie
        /// </summary>
        [XmlAttribute]
        public string ActionFin
        {
            get
            {
                return _actionFin;
            }
            set
            {
                _actionFin = value;
            }
        }

        /// <summary>
        /// Action to perform to refresh the page
        /// </summary>
        [XmlAttribute]
        public string ActionRafraichir
        {
            get
            {
                return _actionRafraichir;
            }
            set
            {
                _actionRafraichir = value;
            }
        }

        /// <summary>
        /// Action to perform to refresh the page
        /// </summary>
        [XmlAttribute]
        public string ActionBoutonRafraichir
        {
            get
            {
                return _actionBoutonRafraichir;
            }
            set
            {
                _actionBoutonRafraichir = value;
            }
        }

        /// <summary>
        /// Le message à afficher pour demander la lecture du code à barres
        /// </summary>
        [XmlAttribute]
        public string LibelleScan
        {
            get
            {
                return _libelleScan;
            }
            set
            {
                _libelleScan = value;
            }
        }

        /// <summary>
        /// Le libelle de la zone d'information additionnelle.
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel
        {
            get
            {
                return _libelleAdditionnel;
            }
            set
            {
                _libelleAdditionnel = value;
            }
        }

        /// <summary>
        /// Le libelle de la zone d'information additionnelle.
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel2
        {
            get
            {
                return _libelleAdditionnel2;
            }
            set
            {
                _libelleAdditionnel2 = value;
            }
        }

        /// <summary>
        /// Le libelle de la zone d'information additionnelle.
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel3
        {
            get
            {
                return _libelleAdditionnel3;
            }
            set
            {
                _libelleAdditionnel3 = value;
            }
        }

        /// <summary>
        /// La couleur du texte du libelle de la zone d'information additionnelle.
        /// </summary>
        [XmlAttribute]
        public string CouleurLibelleAdditionnel
        {
            get
            {
                return _couleurLibelleAdditionnel;
            }
            set
            {
                _couleurLibelleAdditionnel = value;
            }
        }
        /// <summary>
        /// La couleur du texte du libelle de la zone d'information additionnelle.
        /// </summary>
        [XmlAttribute]
        public string CouleurLibelleAdditionnel2
        {
            get
            {
                return _couleurLibelleAdditionnel2;
            }
            set
            {
                _couleurLibelleAdditionnel2 = value;
            }
        }
        /// <summary>
        /// La couleur du texte du libelle de la zone d'information additionnelle.
        /// </summary>
        [XmlAttribute]
        public string CouleurLibelleAdditionnel3
        {
            get
            {
                return _couleurLibelleAdditionnel3;
            }
            set
            {
                _couleurLibelleAdditionnel3 = value;
            }
        }

        /// <summary>
        /// Le libelle a utiliser pour le bouton scan. (optionnel)
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonScan
        {
            get
            {
                return _libelleBoutonScan;
            }
            set
            {
                _libelleBoutonScan = value;
            }
        }

        /// <summary>
        /// Determine si le workflow doit demander une validation lorsque l'utilisateur supprime un code barre ou non.
        /// </summary>
        [XmlAttribute]
        public bool AutoriserAnnulationScan
        {
            get
            {
                return _autoriserAnnulationScan;
            }
            set
            {
                _autoriserAnnulationScan = value;
            }
        }

        /// <summary>
        /// Libelle du bouton de fin
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonFin
        {
            get
            {
                return _libelleBoutonFin;
            }
            set
            {
                _libelleBoutonFin = value;
            }
        }

        /// <summary>
        /// Color to use for the save button
        /// </summary>
        [XmlAttribute]
        public string EndButtonBackgroundColor
        {
            get
            {
                return _endButtonBackgroundColor;
            }
            set
            {
                _endButtonBackgroundColor = value;
            }
        }

        /// <summary>
        /// Libelle du bouton d'annulation
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonAnnuler
        {
            get
            {
                return _libelleBoutonAnnuler;
            }
            set
            {
                _libelleBoutonAnnuler = value;
            }
        }

        /// <summary> 
        /// Color to use for the cancel button
        /// </summary>
        [XmlAttribute]
        public string CancelButtonBackgroundColor
        {
            get
            {
                return _cancelButtonBackgroundColor;
            }
            set
            {
                _cancelButtonBackgroundColor = value;
            }
        }

        /// <summary> 
        /// Détermine si une confirmation doit être demandée pour la suppression d'un code barre.
        /// </summary>
        [XmlAttribute]
        public bool ConfirmerSuppression
        {
            get
            {
                return _confirmerSuppression;
            }
            set
            {
                _confirmerSuppression = value;
            }
        }

        /// <summary>
        /// Titre de la fenetre de demande de confirmation pour la suppression d'un code barre.
        /// </summary>
        [XmlAttribute]
        public string TitreFenetreAnnulation
        {
            get
            {
                return _titreFenetreAnnulation;
            }
            set
            {
                _titreFenetreAnnulation = value;
            }
        }

        /// <summary>
        /// Whether or not we should allow cancellation by scan.
        /// </summary>
        [XmlAttribute]
        public bool AnnulationAvecTampon
        {
            get
            {
                return _annulationAvecTampon;
            }
            set
            {
                _annulationAvecTampon = value;
            }
        }

        /// <summary>
        /// Whether or not we should ask the user to confirm scan cancellation.
        /// </summary>
        [XmlAttribute]
        public bool ConfirmationAnnulation
        {
            get
            {
                return _confirmationAnnulation;
            }
            set
            {
                _confirmationAnnulation = value;
            }
        }

        /// <summary>
        /// The action to perform when cancellation succeeds
        /// </summary>
        [XmlAttribute]
        public string ActionApresAnnulation
        {
            get
            {
                return _actionApresAnnulation;
            }
            set
            {
                _actionApresAnnulation = value;
            }
        }

        /// <summary>
        /// Whether or not to show the last barcode value
        /// </summary>
        [XmlAttribute]
        public bool AfficherDernierCodeABarres
        {
            get
            {
                return _afficherDernierCodeABarres;
            }
            set
            {
                _afficherDernierCodeABarres = value;
            }
        }

        /// <summary>
        /// Libelle du bouton de retour
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonRetour
        {
            get
            {
                return _libelleBoutonRetour;
            }
            set
            {
                _libelleBoutonRetour = value;
            }
        }

        /// <summary>
        /// Libelle du bouton optionel
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonOptionnel
        {
            get
            {
                return _libelleBoutonOptionnel;
            }
            set
            {
                _libelleBoutonOptionnel = value;
            }
        }

        /// <summary>
        /// Color of the optional button it it has been set.
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonOptionnel
        {
            get
            {
                return _couleurBoutonOptionnel;
            }
            set
            {
                _couleurBoutonOptionnel = value;
            }
        }

        /// <summary>
        /// Action to perform when the optional button is clicked
        /// </summary>
        [XmlAttribute]
        public string ActionBoutonOptionnel
        {
            get
            {
                return _actionBoutonOptionnel;
            }
            set
            {
                _actionBoutonOptionnel = value;
            }
        }

        /// <summary>
        /// Whether or not to show the optional button while loading occurs. Only makes sense if ActionBoutonOptionnel is set.
        /// </summary>
        [XmlAttribute]
        public bool EcranAttenteBoutonOptionnel
        {
            get
            {
                return _ecranAttenteBoutonOptionnel;
            }
            set
            {
                _ecranAttenteBoutonOptionnel = value;
            }
        }

        /// <summary>
        /// Color of the validation button if it has been set.
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonValider
        {
            get
            {
                return _couleurBoutonValider;
            }
            set
            {
                _couleurBoutonValider = value;
            }
        }

        /// <summary>
        /// Custom colour for the scan button if it has been set.
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonScan
        {
            get
            {
                return _couleurBoutonScan;
            }
            set
            {
                _couleurBoutonScan = value;
            }
        }

        /// <summary>
        /// The string to use when querying for barcode to cancel with scan. For example: Merci de scanner le code à barre du document à supprimer.  If not set it will default to the value of LibelleScan.
        /// </summary>
        [XmlAttribute]
        public string ScanCancellationLabel
        {
            get
            {
                return _scanCancellationLabel;
            }
            set
            {
                _scanCancellationLabel = value;
            }
        }


        /// <summary>
        /// Libelle du bouton optionel 2
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonOptionnel2
        {
            get
            {
                return _libelleBoutonOptionnel2;
            }
            set
            {
                _libelleBoutonOptionnel2 = value;
            }
        }

        /// <summary>
        /// Color of the optional button it it has been set.
        /// </summary>
        [XmlAttribute]
        public string CouleurBoutonOptionnel2
        {
            get
            {
                return _couleurBoutonOptionnel2;
            }
            set
            {
                _couleurBoutonOptionnel2 = value;
            }
        }

        /// <summary>
        /// Action to perform when the optional button 2 is clicked
        /// </summary>
        [XmlAttribute]
        public string ActionBoutonOptionnel2
        {
            get
            {
                return _actionBoutonOptionnel2;
            }
            set
            {
                _actionBoutonOptionnel2 = value;
            }
        }

        /// <summary>
        /// Whether or not to show the optionnal button 2 while loading occurs. Only makes sense if ActionBoutonOptionnel is set.
        /// </summary>
        [XmlAttribute]
        public bool EcranAttenteBoutonOptionnel2
        {
            get
            {
                return _ecranAttenteBoutonOptionnel2;
            }
            set
            {
                _ecranAttenteBoutonOptionnel2 = value;
            }
        }

        /// <inheritdoc />
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // Validation happens before the base configuration runs. A screen with no after-scan
            // action cannot record anything, so it is refused outright, and the base definition is
            // never built.
            if (ActionApresScan.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = FlowEngineOptions.Default.DefaultMessageInvalidConfigurationSyntax };
            // The missing-action checks run in this order, so when both actions are absent only
            // the scan error is reported. The user fixes that one, reloads, and then sees the
            // finish error.
            if (ActionFin.IsNullOrWhiteSpace())
                return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = FlowEngineOptions.Default.DefaultMessageNoEndActionDefined };

            // Only a configuration that passes both checks reaches the base configuration. Any
            // other rules the base class enforces apply after the two checks above.
            return base.GetSetupError(context);
        }

#pragma warning restore CS1591

    }
}
