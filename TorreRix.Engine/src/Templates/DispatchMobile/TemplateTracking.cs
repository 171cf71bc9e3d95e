/*
 * Holds the settings of a tracking workflow template as plain properties, each backed by a private
 * field and mapped to an XML attribute named after the property, so XmlSerializer fills them on
 * read and writes them on save. The constructor runs first and sets the one default that is not
 * false or null; attribute values read from XML then overwrite fields one by one.
 * GetDynamicProperties reads two of these settings, the parcel format and the end-of-action button
 * label, and returns them with resource fallbacks, so its result depends on the values set when it
 * is called. No property validates or transforms its value: each getter returns exactly what its
 * setter stored.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Activities;
using TorreRix.Engine.ActivityHandlers.BaseCommon.DialogSettings;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Format;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// XML name of this template type with an empty namespace; renaming it breaks reading of stored
    /// templates that carry this type name.
    /// </summary>
    [XmlType( "TemplateTracking", Namespace = "" )]
    public class TemplateTracking : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Anomaly filters come in pairs per level, parcel and stop: an "only" list and an "except"
        /// list, each held as a single string exactly as read from the attribute.
        /// </summary>
        private string _uniquementListeAnomalieColis;
        /// <summary>
        /// Stop-level counterpart of the parcel "only" list; the two are separate fields, so
        /// setting one never changes the other.
        /// </summary>
        private string _uniquementListeAnomaliePassage;

        /// <summary>
        /// Same string storage as the "only" lists; this class never splits, trims or checks them,
        /// and null means the attribute was absent.
        /// </summary>
        private string _saufListeAnomalieColis;
        /// <summary>
        /// Stop-level "except" list; this class applies no rule when an "only" list and an "except"
        /// list are both set for the same level.
        /// </summary>
        private string _saufListeAnomaliePassage;
        /// <summary>
        /// Boolean settings default to false when their attribute is absent, since no other initial
        /// value is set except in the constructor.
        /// </summary>
        private bool _desactiverBoutonFinDeTournee;
        /// <summary>
        /// Each of these flags maps to its own attribute, and no setter here reads or changes
        /// another flag, so any combination can be stored.
        /// </summary>
        private bool _autoriserTrackingSansAdresse;
        private bool _afficherBoutonColisScannes;
        private bool _autoriserAnnulationTracking;
        private bool _grouperLesPointsDeLivraison;
        /// <summary>
        /// The transport request settings below are still stored and returned when this flag is
        /// false; nothing in this class clears them.
        /// </summary>
        private bool _activerGestionDemandeDeTransport;
        /// <summary>
        /// History state codes for pickup and delivery under transport requests, kept as free
        /// strings with no validation here.
        /// </summary>
        private string _codeEtatHistoriqueColisEnlevementDemandeDeTransport;
        /// <summary>
        /// Kept apart from the pickup code, so the two states can differ or be identical without
        /// any check here.
        /// </summary>
        private string _codeEtatHistoriqueColisLivraisonDemandeDeTransport;
        private bool _activerEmargement;
        private bool _activerPhotoAnomalieColis;
        /// <summary>
        /// EmargeObligatoire and SignatureObligatoire are separate from ActiverEmargement, so
        /// either can be true while ActiverEmargement is false; this class does not reconcile those
        /// combinations.
        /// </summary>
        private bool _emargeObligatoire;
        private bool _signatureObligatoire;
        /// <summary>
        /// Action names are stored as plain strings and resolved elsewhere; null or empty values
        /// are passed on as they are.
        /// </summary>
        private string _actionAvantScanColisEnlevementDemandeDeTransport;
        private string _actionAvantScanColisLivraisonDemandeDeTransport;
        /// <summary>
        /// Unlike the parcel format, this address format gets no fallback in GetDynamicProperties,
        /// so a null here stays null for any reader.
        /// </summary>
        private string _formatSpecifiqueAdresse;
        /// <summary>
        /// Read by GetDynamicProperties, where a null, empty or whitespace value gives way to a
        /// resource string in the returned entry.
        /// </summary>
        private string _formatSpecifiqueColis;
        private string _actionSyntheseSpecifique;
        private bool _scanEnContinu;
        private string _actionChoixPassageMultipleSpecifique;
        private string _actionFormulaireActionPassageTrackingSpecifique;
        /// <summary>
        /// Held as a single string, like the anomaly lists, with no splitting into separate entries
        /// here.
        /// </summary>
        private string _clientsSansScanColis;
        private bool _autoriserSaisieCommentaireEmargement;
        /// <summary>
        /// Stored as a string rather than a bool, so any text, empty included, is kept exactly as
        /// given.
        /// </summary>
        private string _grouperPassageTrackeUniquementClient;
        private string _actionScanColisTrackingSpecifique;
        private string _actionApresEmargementSpecifique;
        private string _actionAvantEnlevementColis;
        private string _actionAvantLivraisonColis;
        /// <summary>
        /// Backing field for the only setting that the constructor sets to true.
        /// </summary>
        private bool _supprimerEspaceBlancDansValeurCodeABarresColis;
        private bool _afficherColisEnInstance;
        private bool _verifierColisNonLivres;
        private string _actionVerificationCodeABarresAdresse;
        private string _actionVerificationCodeABarresColis;
        /// <summary>
        /// Read by GetDynamicProperties, which falls back to a resource string when this is blank;
        /// the property itself still returns the raw value.
        /// </summary>
        private string _libelleBoutonFinActionPassage;
        /// <summary>
        /// The label and the action of the optional menu button are separate fields; nothing here
        /// requires both to be set together.
        /// </summary>
        private string _libelleBoutonOptionnelMenuAction;
        private string _actionBoutonOptionnelMenuAction;
        private string _actionFinActionPassageSpecifique;
        private string _libelleOptionnelEmargement;
        private string _actionSpecifiqueApresAjoutColis;
        private string _actionSpecifiqueValidationDesReferencesColis;
        /// <summary>
        /// The three package quantity settings work together: hide the user input, force a
        /// quantity, and the forced value itself.
        /// </summary>
        private bool _hidePackageQuantityUserInput;
        /// <summary>
        /// The force flag and the forced value are independent fields, so switching one never
        /// resets the other.
        /// </summary>
        private bool _forcePackageQuantity;
        /// <summary>
        /// Defaults to zero when absent, and no range is enforced, so negative or zero values pass
        /// through unchanged.
        /// </summary>
        private int _forcedPackageQuantity;

        /// <summary>
        /// Only this setting gets a non-false default, so a template that omits the attribute still
        /// strips whitespace from parcel barcode values.
        /// </summary>
        public TemplateTracking()
        {
            // Set through the property so the rule lives in one place; an explicit false in the
            // XML overrides it, because the serializer writes attributes after construction.
            this.SupprimerEspaceBlancDansValeurCodeABarresColis = true;
        }

        /// <summary>
        /// Supplies the labels attached to log entries for this template, each falling back to a
        /// built-in resource string when the configured value is blank.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties( string ressourceKeyName, WorkflowContext context )
        {
            // A fresh dictionary is built on every call, so callers never share or change a stored
            // instance.
            var toReturn = new FlowDictionary<string, string>();
            // FirstNonBlank takes the first non-blank candidate, so a configured format wins and
            // the resource string is used only when it is null, empty or whitespace.
            toReturn.Add( "FormatSpecifiqueColis", ParsingTools.FirstNonBlank( new string[] { FormatSpecifiqueColis, StreamStateHolder.GetString( -2037962748 ) } ) );
            // The key is spelled with a doubled "e" and must match exactly what consumers look up;
            // correcting the spelling here alone would break that lookup.
            toReturn.Add( "LibelleBoutonFinActionPassagee", ParsingTools.FirstNonBlank( new string[] { LibelleBoutonFinActionPassage, StreamStateHolder.GetString( -2037973839 ) } ) );
            // The result holds these two entries and no others, whatever else the template sets.
            return toReturn;
        }

        /// <summary>
        /// No name is passed to the attribute, so the XML name equals the property name; a null
        /// value is left out when the template is written.
        /// </summary>
        [XmlAttribute]
        public string UniquementListeAnomalieColis
        {
            get
            {
                return _uniquementListeAnomalieColis;
            }

            set
            {
                _uniquementListeAnomalieColis = value;
            }
        }

        /// <summary>
        /// Same mapping as the parcel list; renaming the property renames the XML attribute and
        /// breaks reading of templates saved under the old name.
        /// </summary>
        [XmlAttribute]
        public string UniquementListeAnomaliePassage
        {
            get
            {
                return _uniquementListeAnomaliePassage;
            }

            set
            {
                _uniquementListeAnomaliePassage = value;
            }
        }

        [XmlAttribute]
        public string SaufListeAnomalieColis
        {
            get
            {
                return _saufListeAnomalieColis;
            }

            set
            {
                _saufListeAnomalieColis = value;
            }
        }

        [XmlAttribute]
        public string SaufListeAnomaliePassage
        {
            get
            {
                return _saufListeAnomaliePassage;
            }

            set
            {
                _saufListeAnomaliePassage = value;
            }
        }

        /// <summary>
        /// XML values are read as XML Schema booleans, so "true", "false", "1" and "0" are accepted
        /// while other forms such as "True" make the read fail.
        /// </summary>
        [XmlAttribute]
        public bool DesactiverBoutonFinDeTournee
        {
            get
            {
                return _desactiverBoutonFinDeTournee;
            }

            set
            {
                _desactiverBoutonFinDeTournee = value;
            }
        }

        /// <summary>
        /// Bool attributes are always written, so a saved template carries this as true or false
        /// even when it was absent on read.
        /// </summary>
        [XmlAttribute]
        public bool AutoriserTrackingSansAdresse
        {
            get
            {
                return _autoriserTrackingSansAdresse;
            }

            set
            {
                _autoriserTrackingSansAdresse = value;
            }
        }

        [XmlAttribute]
        public bool AfficherBoutonColisScannes
        {
            get
            {
                return _afficherBoutonColisScannes;
            }

            set
            {
                _afficherBoutonColisScannes = value;
            }
        }

        [XmlAttribute]
        public bool AutoriserAnnulationTracking
        {
            get
            {
                return _autoriserAnnulationTracking;
            }

            set
            {
                _autoriserAnnulationTracking = value;
            }
        }

        [XmlAttribute]
        public bool GrouperLesPointsDeLivraison
        {
            get
            {
                return _grouperLesPointsDeLivraison;
            }

            set
            {
                _grouperLesPointsDeLivraison = value;
            }
        }

        #region Demande de transport

        /// <summary>
        /// Setting this to false leaves the two state codes and the two pre-scan actions stored as
        /// they were.
        /// </summary>
        [XmlAttribute]
        public bool ActiverGestionDemandeDeTransport
        {
            get
            {
                return _activerGestionDemandeDeTransport;
            }

            set
            {
                _activerGestionDemandeDeTransport = value;
            }
        }

        /// <summary>
        /// A null value means the attribute was absent; an empty string from the XML is kept as
        /// empty, so callers see the two differently.
        /// </summary>
        [XmlAttribute]
        public string CodeEtatHistoriqueColisEnlevementDemandeDeTransport
        {
            get
            {
                return _codeEtatHistoriqueColisEnlevementDemandeDeTransport;
            }

            set
            {
                _codeEtatHistoriqueColisEnlevementDemandeDeTransport = value;
            }
        }

        [XmlAttribute]
        public string CodeEtatHistoriqueColisLivraisonDemandeDeTransport
        {
            get
            {
                return _codeEtatHistoriqueColisLivraisonDemandeDeTransport;
            }

            set
            {
                _codeEtatHistoriqueColisLivraisonDemandeDeTransport = value;
            }
        }

        #endregion Demande de transport

        /// <summary>
        /// Only a flag; the related comment label, optional label and after-signature action are
        /// stored separately and are not cleared when this is false.
        /// </summary>
        [XmlAttribute]
        public bool ActiverEmargement
        {
            get
            {
                return _activerEmargement;
            }

            set
            {
                _activerEmargement = value;
            }
        }

        [XmlAttribute]
        public bool ActiverPhotoAnomalieColis
        {
            get
            {
                return _activerPhotoAnomalieColis;
            }

            set
            {
                _activerPhotoAnomalieColis = value;
            }
        }

        [XmlAttribute]
        public bool EmargeObligatoire
        {
            get
            {
                return _emargeObligatoire;
            }

            set
            {
                _emargeObligatoire = value;
            }
        }

        [XmlAttribute]
        public bool SignatureObligatoire
        {
            get
            {
                return _signatureObligatoire;
            }

            set
            {
                _signatureObligatoire = value;
            }
        }

        /// <summary>
        /// Pickup and delivery pre-scan actions are stored in separate fields, so one can be set
        /// without the other.
        /// </summary>
        [XmlAttribute]
        public string ActionAvantScanColisEnlevementDemandeDeTransport
        {
            get
            {
                return _actionAvantScanColisEnlevementDemandeDeTransport;
            }

            set
            {
                _actionAvantScanColisEnlevementDemandeDeTransport = value;
            }
        }

        [XmlAttribute]
        public string ActionAvantScanColisLivraisonDemandeDeTransport
        {
            get
            {
                return _actionAvantScanColisLivraisonDemandeDeTransport;
            }

            set
            {
                _actionAvantScanColisLivraisonDemandeDeTransport = value;
            }
        }

        [XmlAttribute]
        public string FormatSpecifiqueAdresse
        {
            get
            {
                return _formatSpecifiqueAdresse;
            }

            set
            {
                _formatSpecifiqueAdresse = value;
            }
        }

        /// <summary>
        /// GetDynamicProperties reads this through the property, so a value set after construction
        /// but before that call is the one it uses.
        /// </summary>
        [XmlAttribute]
        public string FormatSpecifiqueColis
        {
            get
            {
                return _formatSpecifiqueColis;
            }

            set
            {
                _formatSpecifiqueColis = value;
            }
        }

        [XmlAttribute]
        public string ActionSyntheseSpecifique
        {
            get
            {
                return _actionSyntheseSpecifique;
            }

            set
            {
                _actionSyntheseSpecifique = value;
            }
        }

        /// <summary>
        /// Stored without regard to the other scan settings; no setter here checks combinations of
        /// scan options.
        /// </summary>
        [XmlAttribute]
        public bool ScanEnContinu
        {
            get
            {
                return _scanEnContinu;
            }

            set
            {
                _scanEnContinu = value;
            }
        }

        [XmlAttribute]
        public string ActionChoixPassageMultipleSpecifique
        {
            get
            {
                return _actionChoixPassageMultipleSpecifique;
            }

            set
            {
                _actionChoixPassageMultipleSpecifique = value;
            }
        }

        [XmlAttribute]
        public string ActionFormulaireActionPassageTrackingSpecifique
        {
            get
            {
                return _actionFormulaireActionPassageTrackingSpecifique;
            }

            set
            {
                _actionFormulaireActionPassageTrackingSpecifique = value;
            }
        }

        /// <summary>
        /// Returned exactly as stored; any parsing of this string into separate clients happens
        /// outside this class.
        /// </summary>
        [XmlAttribute]
        public string ClientsSansScanColis
        {
            get
            {
                return _clientsSansScanColis;
            }

            set
            {
                _clientsSansScanColis = value;
            }
        }

        [XmlAttribute]
        public bool AutoriserSaisieCommentaireEmargement
        {
            get
            {
                return _autoriserSaisieCommentaireEmargement;
            }

            set
            {
                _autoriserSaisieCommentaireEmargement = value;
            }
        }

        [XmlAttribute]
        public string GrouperPassageTrackeUniquementClient
        {
            get
            {
                return _grouperPassageTrackeUniquementClient;
            }

            set
            {
                _grouperPassageTrackeUniquementClient = value;
            }
        }

        [XmlAttribute]
        public string ActionScanColisTrackingSpecifique
        {
            get
            {
                return _actionScanColisTrackingSpecifique;
            }

            set
            {
                _actionScanColisTrackingSpecifique = value;
            }
        }

        [XmlAttribute]
        public string ActionApresEmargementSpecifique
        {
            get
            {
                return _actionApresEmargementSpecifique;
            }

            set
            {
                _actionApresEmargementSpecifique = value;
            }
        }

        /// <summary>
        /// The actions before pickup and before delivery are separate strings, independent of the
        /// transport request pre-scan actions above.
        /// </summary>
        [XmlAttribute]
        public string ActionAvantEnlevementColis
        {
            get
            {
                return _actionAvantEnlevementColis;
            }

            set
            {
                _actionAvantEnlevementColis = value;
            }
        }

        [XmlAttribute]
        public string ActionAvantLivraisonColis
        {
            get
            {
                return _actionAvantLivraisonColis;
            }

            set
            {
                _actionAvantLivraisonColis = value;
            }
        }

        /// <summary>
        /// Setting false here, or reading an attribute with value "false", overrides the true set
        /// in the constructor; an absent attribute keeps it true.
        /// </summary>
        [XmlAttribute]
        public bool SupprimerEspaceBlancDansValeurCodeABarresColis
        {
            get
            {
                return _supprimerEspaceBlancDansValeurCodeABarresColis;
            }

            // The constructor assigns through this setter, so any logic added here also runs at
            // construction, before the XML values are applied.
            set
            {
                _supprimerEspaceBlancDansValeurCodeABarresColis = value;
            }
        }

        [XmlAttribute]
        public bool AfficherColisEnInstance
        {
            get
            {
                return _afficherColisEnInstance;
            }

            set
            {
                _afficherColisEnInstance = value;
            }
        }

        [XmlAttribute]
        public bool VerifierColisNonLivres
        {
            get
            {
                return _verifierColisNonLivres;
            }

            set
            {
                _verifierColisNonLivres = value;
            }
        }

        /// <summary>
        /// The address check action and the parcel check action are separate fields, so a template
        /// can set only one of them.
        /// </summary>
        [XmlAttribute]
        public string ActionVerificationCodeABarresAdresse
        {
            get
            {
                return _actionVerificationCodeABarresAdresse;
            }

            set
            {
                _actionVerificationCodeABarresAdresse = value;
            }
        }

        [XmlAttribute]
        public string ActionVerificationCodeABarresColis
        {
            get
            {
                return _actionVerificationCodeABarresColis;
            }

            set
            {
                _actionVerificationCodeABarresColis = value;
            }
        }

        /// <summary>
        /// The raw label returned here can be blank; only the entry built by GetDynamicProperties
        /// substitutes the resource string.
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonFinActionPassage
        {
            get
            {
                return _libelleBoutonFinActionPassage;
            }

            set
            {
                _libelleBoutonFinActionPassage = value;
            }
        }

        /// <summary>
        /// A label without a matching action, or an action without a label, is stored without
        /// complaint.
        /// </summary>
        [XmlAttribute]
        public string LibelleBoutonOptionnelMenuAction
        {
            get
            {
                return _libelleBoutonOptionnelMenuAction;
            }

            set
            {
                _libelleBoutonOptionnelMenuAction = value;
            }
        }

        [XmlAttribute]
        public string ActionBoutonOptionnelMenuAction
        {
            get
            {
                return _actionBoutonOptionnelMenuAction;
            }

            set
            {
                _actionBoutonOptionnelMenuAction = value;
            }
        }

        [XmlAttribute]
        public string ActionFinActionPassageSpecifique
        {
            get
            {
                return _actionFinActionPassageSpecifique;
            }

            set
            {
                _actionFinActionPassageSpecifique = value;
            }
        }

        /// <summary>
        /// A free label string, read from the attribute and returned as is.
        /// </summary>
        [XmlAttribute]
        public string LibelleOptionnelEmargement
        {
            get
            {
                return _libelleOptionnelEmargement;
            }

            set
            {
                _libelleOptionnelEmargement = value;
            }
        }

        [XmlAttribute]
        public string ActionSpecifiqueApresAjoutColis
        {
            get
            {
                return _actionSpecifiqueApresAjoutColis;
            }

            set
            {
                _actionSpecifiqueApresAjoutColis = value;
            }
        }

        /// <summary>
        /// Stored like the other action names, as plain text with no lookup at this point.
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueValidationDesReferencesColis
        {
            get
            {
                return _actionSpecifiqueValidationDesReferencesColis;
            }

            set
            {
                _actionSpecifiqueValidationDesReferencesColis = value;
            }
        }

        /// <summary>
        /// Stored separately from ForcePackageQuantity, so hiding the input and forcing a quantity
        /// can be set in any combination.
        /// </summary>
        [XmlAttribute]
        public bool HidePackageQuantityUserInput
        {
            get
            {
                return _hidePackageQuantityUserInput;
            }

            set
            {
                _hidePackageQuantityUserInput = value;
            }
        }

        [XmlAttribute]
        public bool ForcePackageQuantity
        {
            get
            {
                return _forcePackageQuantity;
            }

            set
            {
                _forcePackageQuantity = value;
            }
        }

        /// <summary>
        /// Meaningful together with ForcePackageQuantity; this class does not enforce that link.
        /// </summary>
        [XmlAttribute]
        public int ForcedPackageQuantity
        {
            // Returns zero when the attribute was absent, which a caller cannot tell apart from an
            // explicit zero.
            get
            {
                return _forcedPackageQuantity;
            }

            // Accepts any int, negatives included; a non-numeric attribute value makes the XML
            // read fail before this setter is reached.
            set
            {
                _forcedPackageQuantity = value;
            }
        }
    }
}
