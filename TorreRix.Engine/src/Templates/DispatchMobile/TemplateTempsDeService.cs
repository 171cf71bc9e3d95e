namespace TorreRix.Engine.Templates.DispatchMobile
{
    using TorreRix.Engine.Core;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Template de TDS.
    /// </summary>
    [XmlType(TypeName = nameof(TemplateTempsDeService), Namespace = "")]
    public class TemplateTempsDeService : WorkflowTemplateAbstract
    {

        /// <summary>
        /// Par default, si cet attribut est sélectionné, la valeur reste à Faux. Quand Vrai, l'usager ne pourra plus modifier les valeurs des déclaratifs (ex: couleur véhicule, numéro de permis, OD/OB, etc.)
        /// </summary>
        private bool _desactiverModificationDesDeclaratifs;

        /// <summary>
        /// Par défaut, cet attribut est à Faux. Quand présent et Vrai, les TDS d’un véhicule peuvent être annulés avec une raison d’annulation.
        /// </summary>
        private bool _activerAnnulationEvenement;

        /// <summary>
        /// Si présent, l'action d’affaire nommée sera exécutée au moment de la déclaration d’un événement
        /// </summary>
        private string _actionDeclarerValeursSpecifique;

        /// <summary>
        /// Si présent, l'action d’affaire nommée sera exécutée avant de afficher l'écran d'un événement de TDS
        /// </summary>
        private string _actionAvantAffichageEvenementTDS;

        /// <summary>
        /// Liste des codes de TDS (celles utilisées dans le atributs TdsCode des étapes) sur lesquels les compteurs ne sont pas remis à zéro.
        /// </summary>
        private string _codesTdsNonObligatoires;

        /// <summary>
        /// Déclaratif du véhicule sans association, par défaut, c’est "TDS"
        /// </summary>
        private string _codeValeurVehiculeSansAssociation;

        /// <summary>
        /// Representation de la variable systeme DateHeureDebutDeclarationTempsDeServiceUtc
        /// </summary>
        private string _dateHeureDebutDeclarationTempsDeServiceUtc;

        /// <summary>
        /// Representation de la variable systeme DateHeureFinDeclarationTempsDeServiceUtc
        /// </summary>
        private string _dateHeureFinDeclarationTempsDeServiceUtc;

        /// <summary>
        /// Code d'événements à exclure des KPI (texte séparé par une virgule)
        /// </summary>
        private string _evenementsExclus;

        /// <summary>
        /// Valeur du déclaratif correspondant au kilométrage.
        /// </summary>
        private string _codeValeurKilometrage;

        /// <summary>
        /// Kilométrage minimum.
        /// </summary>
        private int _kilometrageMinimum;

        /// <summary>
        /// Déclaratif d’association véhicule
        /// </summary>
        private string _codeValeurAssociationVehicule;

        /// <summary>
        /// Format de plaque d’immatriculation.
        /// </summary>
        private string _formatImmatriculation;

        /// <summary>
        /// Indique si les véhicules sont associés dans les ordres.
        /// </summary>
        private bool _associerVehiculeDansLesOrdres;

        /// <summary>
        /// Représente l'état de l'ordre pour lequel les véhicules pourront être associés, on va rechercher son code d'état présent dans le module OrdreExterne.
        /// </summary>
        private string _etatOrdrePourAssocierVehiculeDansLesOrdres;

        /// <summary>
        /// Valeur du déclaratif de désassociation du véhicule à la plage horaire.
        /// </summary>
        private string _codeValeurDesassociationVehicule;

        /// <summary>
        /// Type d'immatriculation reconnu par le système
        /// </summary>
        private VehicleIdentifierTypeEnum _typeIdentifiantVehicule;

        /// <summary>
        /// Message d’erreur de format de plaque d’immatriculation
        /// </summary>
        private string _messageErreurFormatImmatriculation;

        /// <summary>
        /// Si le tenant n’a pas EditeurWorkflow et que l'application doit parler à un autre système, si cet attribut est à vrai le champ pour déclarer une photo du véhicule n’est pas affiché.
        /// </summary>
        private bool _desactiverPhotoVehicule;

        /// <summary>
        /// Si Vrai, le code de véhicule va être verifier et doit exister dans la table des veicules
        /// </summary>
        private bool _verifierVehiculeValide;

        /// <summary>
        /// Si Vrai, les erreurs à propos des véhicules non géolocalisés sont ignorées.
        /// </summary>
        private bool _ignorerErreurSiVehiculeNonGeolocalise;

        /// <summary>
        /// Doit evaluer en code un bool, la valeur résultat doit être 1 (true) ou 0 (false), key = action; value = [code déclarative]<valeur>;
        /// </summary>
        private string _customConditionalInputValueUserCtrl;

        /// <summary>
        /// Doit evaluer en code un bool, la valeur résultat doit être 1 (true) ou 0 (false), key = déclaratif name; value = [code déclarative]<valeur>;
        /// </summary>
        private string _customValueDeclarationProcess;

        /// <summary>
        /// Action à excécuter quand une photo est ajoutée au formulaire; value= The action name; value = action business to execute
        /// </summary>
        private string _onValueDeclarationPhotoTaken;

        /// <summary>
        /// Action d'affaire à exécuter avant de passer event TDS dans la route; value= action d affair
        /// </summary>
        private string _actionAvantDeclarationEvenementTDS;

        /// <summary>
        /// Action apres de passer event TDS dans la route; value= action d affair
        /// </summary>
        private string _actionApresDeclarationEvenementTDS;

        /// <summary>
        /// action d'affaire executer après la déclaration d’un événement.
        /// </summary>
        private string _actionApresDeclarationEvenement;

        /// <summary>
        /// action d'affaire executer après la déclaration d’un événement TDS delegue.
        /// </summary>
        private string _actionApresDeclarationEvenementTDSDelegue;

        /// <summary>
        /// represente les actions d'affaires executées lors de la cloture du temps de service
        /// </summary>
        private string _actionApresClotureTempsDeService;

        /// <summary>
        /// Obtient les parametres de template dans un dictionnaire
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string workflowStepCode, WorkflowContext workflowContext)
        {
            // Builds a fresh dictionary on every call, so callers never share or mutate one held
            // by the template. Only these six settings are exposed; the other properties are read
            // straight from the template, never through this dictionary.
            FlowDictionary<string, string> flowDictionary = new FlowDictionary<string, string>();

            ((Dictionary<string, string>)flowDictionary).Add(
                nameof(this.EtatOrdrePourAssocierVehiculeDansLesOrdres),
                ParsingTools.FirstNonBlank(new string[] { this.EtatOrdrePourAssocierVehiculeDansLesOrdres, StreamStateHolder.GetString(-2037990005) }));
            ((Dictionary<string, string>)flowDictionary).Add(
              nameof(this.CodeValeurKilometrage),
              ParsingTools.FirstNonBlank(new string[] { this.CodeValeurKilometrage, StreamStateHolder.GetString(-2038003665) }));

            ((Dictionary<string, string>)flowDictionary).Add(
              nameof(this.CodeValeurAssociationVehicule),
              ParsingTools.FirstNonBlank(new string[] { this.CodeValeurAssociationVehicule, StreamStateHolder.GetString(-2038003202) }));

            ((Dictionary<string, string>)flowDictionary).Add(
              nameof(this.CodeValeurDesassociationVehicule),
              ParsingTools.FirstNonBlank(new string[] { this.CodeValeurDesassociationVehicule, StreamStateHolder.GetString(-2038003318) }));

            ((Dictionary<string, string>)flowDictionary).Add(
            nameof(this.FormatImmatriculation),
            ParsingTools.FirstNonBlank(new string[] { this.FormatImmatriculation, StreamStateHolder.GetString(-2037989737) }));

            ((Dictionary<string, string>)flowDictionary).Add(
            nameof(this.MessageErreurFormatImmatriculation),
            ParsingTools.FirstNonBlank(new string[] { this.MessageErreurFormatImmatriculation, StreamStateHolder.GetString(-2037989865) }));

            // The configured value is passed first and a fallback from StreamStateHolder second.
            // An unset attribute is null, so the fallback covers templates that omit it.
            return flowDictionary;
        }

        #region Propriétés

        /// <summary>
        /// Désactiver modification des déclaratifs.
        /// </summary>
        [XmlAttribute()]
        public bool DesactiverModificationDesDeclaratifs
        {
            // A bool XML attribute that is absent leaves this false. When true, the user can no
            // longer edit declared values.
            get { return this._desactiverModificationDesDeclaratifs; }
            set { this._desactiverModificationDesDeclaratifs = value; }
        }

        /// <summary>
        /// Activer l'annulation des événements de TDS
        /// </summary>
        [XmlAttribute()]
        public bool ActiverAnnulationEvenement
        {
            // Absent means false. Only when true can service-time events of a vehicle be
            // cancelled, with a cancellation reason.
            get { return this._activerAnnulationEvenement; }
            set { this._activerAnnulationEvenement = value; }
        }

        /// <summary>
        /// Action à exécuter avant la déclaration d’un événement.
        /// </summary>
        [XmlAttribute()]
        public string ActionDeclarerValeursSpecifique
        {
            // Holds the name of a business action, not the action itself. An absent attribute
            // leaves it null.
            get { return this._actionDeclarerValeursSpecifique; }
            set { this._actionDeclarerValeursSpecifique = value; }
        }

        /// <summary>
        /// Action à exécuter avant l'affichage de l'ecran d'événement de TDS
        /// </summary>
        [XmlAttribute()]
        public string ActionAvantAffichageEvenementTDS
        {
            // Names the business action run before the service-time event screen is shown. Null
            // when the attribute is absent.
            get { return this._actionAvantAffichageEvenementTDS; }
            set { this._actionAvantAffichageEvenementTDS = value; }
        }

        /// <summary>
        /// Liste des codes de TDS d’exception (codes séparés par une virgule).
        /// </summary>
        [XmlAttribute()]
        public string CodesTdsNonObligatoires
        {
            // Comma-separated service-time codes, matched against the TdsCode of steps, whose
            // counters are not reset. Null when absent.
            get { return this._codesTdsNonObligatoires; }
            set { this._codesTdsNonObligatoires = value; }
        }

        /// <summary>
        /// Identifiant du véhicule sans association de véhicule.
        /// </summary>
        [XmlAttribute()]
        public string CodeValeurVehiculeSansAssociation
        {
            // Not part of the context dictionary, so no fallback from
            // GetTemplateContextDictionaryInternal applies here.
            get { return this._codeValeurVehiculeSansAssociation; }
            set { this._codeValeurVehiculeSansAssociation = value; }
        }

        /// <summary>
        /// Représente l'action pour obtenir la date et l'heure de début de TDS.
        /// </summary>
        [XmlAttribute()]
        public string DateHeureDebutDeclarationTempsDeServiceUtc
        {
            // A string naming how the start timestamp is obtained, not a DateTime, so the XML
            // carries no date.
            get { return this._dateHeureDebutDeclarationTempsDeServiceUtc; }
            set { this._dateHeureDebutDeclarationTempsDeServiceUtc = value; }
        }

        /// <summary>
        /// Représente l'action pour obtenir la date et l'heure de fin de TDS.
        /// </summary>
        [XmlAttribute()]
        public string DateHeureFinDeclarationTempsDeServiceUtc
        {
            // Same form as the start value: a name resolved elsewhere, not a parsed date.
            get { return this._dateHeureFinDeclarationTempsDeServiceUtc; }
            set { this._dateHeureFinDeclarationTempsDeServiceUtc = value; }
        }

        /// <summary>
        /// Liste des codes d'événement à exclure des KPI.
        /// </summary>
        [XmlAttribute()]
        public string EvenementsExclus
        {
            // Comma-separated event codes kept out of KPIs, for example "A,B". Null when absent.
            get { return this._evenementsExclus; }
            set { this._evenementsExclus = value; }
        }

        /// <summary>
        /// Valeur du déclaratif correspondant au kilométrage.
        /// </summary>
        [XmlAttribute()]
        public string CodeValeurKilometrage
        {
            // Read directly, this may be null. Use the context dictionary to get the value with
            // its fallback.
            get { return this._codeValeurKilometrage; }
            set { this._codeValeurKilometrage = value; }
        }

        /// <summary>
        /// Kilométrage minimum.
        /// </summary>
        [XmlAttribute()]
        public int KilometrageMinimum
        {
            // An int attribute: absent gives 0, and text that is not an integer makes XML
            // deserialization fail.
            get { return this._kilometrageMinimum; }
            set { this._kilometrageMinimum = value; }
        }

        /// <summary>
        /// Valeur du déclaratif d'association de véhicule.
        /// </summary>
        [XmlAttribute()]
        public string CodeValeurAssociationVehicule
        {
            // May be null when read directly. The context dictionary applies a fallback for it.
            get { return this._codeValeurAssociationVehicule; }
            set { this._codeValeurAssociationVehicule = value; }
        }

        /// <summary>
        /// Format d’immatriculation.
        /// </summary>
        [XmlAttribute()]
        public string FormatImmatriculation
        {
            // May be null when read directly. The context dictionary applies a fallback; the
            // matching error text is MessageErreurFormatImmatriculation.
            get { return this._formatImmatriculation; }
            set { this._formatImmatriculation = value; }
        }

        /// <summary>
        /// Indique si les véhicules sont associés dans les ordres.
        /// </summary>
        [XmlAttribute()]
        public bool AssocierVehiculeDansLesOrdres
        {
            // Absent means false.
            get { return this._associerVehiculeDansLesOrdres; }
            set { this._associerVehiculeDansLesOrdres = value; }
        }

        /// <summary>
        /// Représente l'état de l'ordre pour lequel les véhicules pourront être associés, on va rechercher son code d'état présent dans le module OrdreExterne.
        /// </summary>
        [XmlAttribute()]
        public string EtatOrdrePourAssocierVehiculeDansLesOrdres
        {
            // An order state code looked up in the OrdreExterne module. The context dictionary
            // supplies a fallback when it is blank.
            get { return this._etatOrdrePourAssocierVehiculeDansLesOrdres; }
            set { this._etatOrdrePourAssocierVehiculeDansLesOrdres = value; }
        }

        /// <summary>
        /// Désassociation du véhicule par l'usager lors du TDS.
        /// </summary>
        [XmlAttribute()]
        public string CodeValeurDesassociationVehicule
        {
            // May be null when read directly. The context dictionary applies a fallback for it.
            get { return this._codeValeurDesassociationVehicule; }
            set { this._codeValeurDesassociationVehicule = value; }
        }

        /// <summary>
        /// Type d'immatriculation reconnu par le système
        /// </summary>
        [XmlAttribute()]
        public VehicleIdentifierTypeEnum TypeIdentifiantVehicule
        {
            // The XML must hold a member name of VehicleIdentifierTypeEnum. An unknown name makes
            // deserialization fail, and an absent attribute leaves the enum's zero value.
            get { return this._typeIdentifiantVehicule; }
            set { this._typeIdentifiantVehicule = value; }
        }

        /// <summary>
        /// Message d'erreur format de l'immatriculation.
        /// </summary>
        [XmlAttribute()]
        public string MessageErreurFormatImmatriculation
        {
            // Shown on a plate format error. It has a fallback in the context dictionary, like
            // FormatImmatriculation.
            get { return this._messageErreurFormatImmatriculation; }
            set { this._messageErreurFormatImmatriculation = value; }
        }

        /// <summary>
        /// Désactiver la photo du véhicule
        /// </summary>
        [XmlAttribute()]
        public bool DesactiverPhotoVehicule
        {
            // Absent means false, so the vehicle photo field stays shown unless this is true.
            get { return this._desactiverPhotoVehicule; }
            set { this._desactiverPhotoVehicule = value; }
        }

        /// <summary>
        /// Verifier que le code du vehicule est valide
        /// </summary>
        [XmlAttribute()]
        public bool VerifierVehiculeValide
        {
            // When true, the vehicle code must exist in the vehicle table. Absent means false.
            get { return this._verifierVehiculeValide; }
            set { this._verifierVehiculeValide = value; }
        }

        /// <summary>
        /// Ne pas tenir compte de l'indication GPSNonLocalise si Vrai.
        /// </summary>
        [XmlAttribute()]
        public bool IgnorerErreurSiVehiculeNonGeolocalise
        {
            // When true, errors about vehicles that are not geolocated are ignored. Absent means
            // false.
            get { return this._ignorerErreurSiVehiculeNonGeolocalise; }
            set { this._ignorerErreurSiVehiculeNonGeolocalise = value; }
        }

        /// <summary>
        /// Affichage conditionnel externalisé
        /// </summary>
        [XmlAttribute()]
        public string CustomConditionalInputValueUserCtrl
        {
            // Expected to evaluate to 1 or 0 per the field doc, keyed by action. Kept as raw text
            // here, unparsed.
            get { return this._customConditionalInputValueUserCtrl; }
            set { this._customConditionalInputValueUserCtrl = value; }
        }


        /// <summary>
        /// Valeurs d'entrée externalisé
        /// </summary>
        [XmlAttribute()]
        public string CustomValueDeclarationProcess
        {
            // Same 1/0 expression form, keyed by declared-value name. Kept as raw text here.
            get { return this._customValueDeclarationProcess; }
            set { this._customValueDeclarationProcess = value; }
        }

        /// <summary>
        /// Action à excécuter quand une photo est saisie
        /// </summary>
        [XmlAttribute()]
        public string OnValueDeclarationPhotoTaken
        {
            // Names the business action run when a photo is added to the form.
            get { return this._onValueDeclarationPhotoTaken; }
            set { this._onValueDeclarationPhotoTaken = value; }
        }

        /// <summary>
        /// Names the business action run before a service-time event is placed on the route. Null
        /// when absent.
        /// </summary>
        [XmlAttribute()]
        public string ActionAvantDeclarationEvenementTDS
        {
            get { return this._actionAvantDeclarationEvenementTDS; }
            set { this._actionAvantDeclarationEvenementTDS = value; }
        }


        /// <summary>
        /// Names the business action run after a service-time event is placed on the route. Null
        /// when absent.
        /// </summary>
        [XmlAttribute()]
        public string ActionApresDeclarationEvenementTDS
        {
            get { return this._actionApresDeclarationEvenementTDS; }
            set { this._actionApresDeclarationEvenementTDS = value; }
        }

        /// <summary>
        /// action d'affaire executer après la déclaration d’un événement.
        /// </summary>
        [XmlAttribute()]
        public string ActionApresDeclarationEvenement
        {
            // Run after any event declaration, separate from the service-time specific actions
            // above.
            get { return this._actionApresDeclarationEvenement; }
            set { this._actionApresDeclarationEvenement = value; }
        }

        /// <summary>
        /// action d'affaire executer après la déclaration d'un événement TDS delegué.
        /// </summary>
        [XmlAttribute()]
        public string ActionApresDeclarationEvenementTDSDelegue
        {
            // Applies to delegated service-time events only.
            get { return this._actionApresDeclarationEvenementTDSDelegue; }
            set { this._actionApresDeclarationEvenementTDSDelegue = value; }
        }

        /// <summary>
        /// represente les actions d'affaires executées lors de la cloture du temps de service
        /// </summary>
        [XmlAttribute()]
        public string ActionApresClotureTempsDeService
        {
            // Business actions run when service time is closed. Null when the attribute is absent.
            get { return this._actionApresClotureTempsDeService; }
            set { this._actionApresClotureTempsDeService = value; }
        }

        #endregion Propriétés
    }
}
