using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.Enums;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Responses;
using TorreRix.Engine.Core.Serializable.Options;

namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    [XmlRoot(nameof(DispatchGeolocWorkflowOptions), Namespace = "", IsNullable = false)]
    public sealed class DispatchGeolocWorkflowOptions : WorkflowOptionsBase
    {
        /// <summary>
        /// Shared by the constructor and the DefaultValue attribute so the two cannot drift apart.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string ObsoleteUrlWebServiceDgeolocDefault = "http://gps-provider.example/StandardModule/REST/JSON/" ;

        /// <summary>
        /// Collects any XML element with no matching member, so settings files that still carry
        /// removed fields load without error and can be flagged by Check.
        /// </summary>
        [XmlAnyElement]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        /// <summary>
        /// Same role for unknown XML attributes; both arrays stay null when nothing unmatched was
        /// read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAnyAttribute]
        public XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// These values must match the DefaultValue attributes below: the serializer omits a
        /// property equal to its DefaultValue, and on reading an omitted attribute the constructor
        /// value is what remains.
        /// </summary>
        public DispatchGeolocWorkflowOptions()
        {
            // Five minutes, matching DefaultValue(300).
            DureeValiditeePositionGPSSeconde = 5 * 60;
            LibelleBoitierGps = InclusionEnum.Tous;
            FrequencePositionGPSSeconde = 15;
            DureeConservationTraceUtilisationDuGpsEnJours = 7;
            IntervalleTracageUtilisationDuGpsEnMinutes = 10;
            // The obsolete address keeps its old default, so older settings that never wrote it
            // still resolve to the same service.
            URLWebServiceDgeoloc = ObsoleteUrlWebServiceDgeolocDefault;
            OpenGeolocationApiUrl = "https://gps-provider.example/api/provider/v1/";
        }

        /// <summary>
        /// Activer l'utilisation du GPS
        /// </summary>
        [DefaultValue(false)]
        [WorkflowUserOption(false, true)]
        [WorkflowLoggableOption]
        [XmlAttribute]
        public bool ActiverGPS { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserSaisieNomBoitierGpsPourUrgentistes { get; set; }

        // Créer un boîtier par licence opérateur (ID_PHONE = null) si aucune action par défaut (Purge, Create) n'est
        // configurée
        [XmlAttribute]
        [DefaultValue(false)]
        public bool CreerUnBoitierParLicence { get; set; }

        /// <summary>
        /// Activer la geolocalisation ponctuelle (unique) 
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoriserGeolocalisationPonctuelle { get; set; }

        /// <summary>
        /// Fréquence souhaitée de la geolocalisation
        /// </summary>
        [DefaultValue(15)]
        [XmlAttribute]
        public uint FrequencePositionGPSSeconde { get; set; }

        [XmlAttribute]
        [WorkflowLoggableOption]
        [DefaultValue(false)]
        public bool GPSLog { get; set; }

        /// <summary>
        /// Durée de validité de la position GPS en cas de problème de connexion.
        /// En secondes
        /// </summary>
        [DefaultValue(300)]
        [XmlAttribute]
        public uint DureeValiditeePositionGPSSeconde { get; set; }

        /// <summary>
        /// L'adresse du web service pour le GPS.
        /// Cette option est obsolète, ne plus l'utiliser (voir OpenGeolocationApiUrl). Conservée pour des
        /// raisons de rétro-compatibilité.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(ObsoleteUrlWebServiceDgeolocDefault)]
        [XmlAttribute]
        public string URLWebServiceDgeoloc { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool UtiliserNouveauIdentifiantBoitierGps { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool UtiliserAncienneApiGeolocSurBoitierGeolocApi { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ActiverAlgorithmeMauvaiseReceptionGps { get; set; }

        /// <summary>
        /// Marked loggable, like ActiverGPS and GPSLog, so its value is included when options are
        /// logged.
        /// </summary>
        [WorkflowLoggableOption]
        [DefaultValue(false)]
        [XmlAttribute]
        public bool TracerUtilisationDuGps { get; set; }

        /// <summary>
        /// Only meaningful when TracerUtilisationDuGps is enabled; the type is signed, so zero or
        /// negative values are not excluded here.
        /// </summary>
        [DefaultValue(10)]
        [XmlAttribute]
        public int IntervalleTracageUtilisationDuGpsEnMinutes { get; set; }

        /// <summary>
        /// Retention of the usage trace, in days.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(7)]
        public int DureeConservationTraceUtilisationDuGpsEnJours { get; set; }

        /// <summary>
        /// Defaults to InclusionEnum.Tous, set in the constructor as well.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(InclusionEnum.Tous)]
        public InclusionEnum LibelleBoitierGps { get; set; }

        // force la création du boîtier GPS en mode URGENTISTE
        [DefaultValue(false)]
        [XmlAttribute]
        public bool ForcerCreationBoitierGps { get; set; }

        // désactive l'algorithme pour toujours utiliser la geoloc api
        [DefaultValue(false)]
        [XmlAttribute]
        public bool DesactiverAlgorithmeGps { get; set; }

        // substitution du champ libellé par défaut pour saisir un nom personnalisé pour le boîtier GPS
        [XmlAttribute]
        public string InstructionLibelleBoitierGps { get; set; }

        // force le boîtier construit à l'id 'ConstructorIdForce', ignoré dans le cas d'un id libre pour création
        [XmlAttribute]
        public string ConstructorIdForce { get; set; }

        // paramètre obsolète avec l'api open geolocation
        [XmlAttribute]
        public string OpenGeolocationApiToken { get; set; }
        /// <summary>
        /// Must stay equal to the literal assigned in the constructor, or a value equal to one
        /// default would be left out of the XML and reload as the other.
        /// </summary>
        [DefaultValue("https://gps-provider.example/api/provider/v1/")]
        [XmlAttribute]
        public string OpenGeolocationApiUrl { get; set; }
        
        /// <summary>
        /// Vérifie les options du workflow puis signale les éléments obsolètes.
        /// </summary>
        /// <param name="workflowContext">Contexte du workflow en cours de validation</param>
        /// <returns>
        ///     Le résultat de la vérification (ReturnCode = CheckSucceeded si 
        ///     la vérification est un succès)
        /// </returns>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // General validation of the declared options runs first; its response is returned
            // unchanged on failure.
            var globalResult = WorkflowValidator.Check(this, workflowContext);

            if (!globalResult.Succeeded)
                return globalResult;

            // Only reached when the general validation succeeded, so a failing check is returned
            // as is and obsolete elements are reported only for otherwise valid settings.
            return ResponseFactory.CheckDepreacatedElements(depreacatedFields, depreacatedAttributes);
        }
    }
}
