using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Enums.DispatchMobile;
using TorreRix.Engine.Tools;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    /// <summary>
    /// Contains configuration elements for the Dispatch Mobile emission task.
    /// </summary>
    [XmlRoot("DispatchMobileWorkflowOptions", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(VehicleIdentifierTypeEnum))]
    public sealed class DispatchMobileWorkflowOptions : WorkflowOptionsBase
	{
		#region Constants
		/// <summary>
		/// Le lien WebService de Dmobile (non sécurisé)
		/// </summary>
		
		/// We keep the value here but the property has been hidden from advanced options.
		/// This is a deprecated value but still used by some workflows that we did not want to update manually...
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string ObsoleteUrlWebServiceDmobileHttpDefault = "http://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest/";

		/// <summary>
		/// The https + azure relay proxy url for all azure relay platforms.
		/// </summary>
		public const string UrlMobileAzureRelayProxyHttpsDefault = "https://{0}.tenant-gateway.example/";

		/// <summary>
		/// Url for Dmobile's https + azure relay.
		/// </summary>
		public const string UrlDmobileAzureRelayHttpsDefault = "https://vehicle-relay.example/";

		#endregion

		#region Members
		private bool _activerAuthentificationHorsLigne;
		private bool _notifierOrdreDesattribueParExploitation;
		private bool _reinitialiserAlertingSiDesattribution;
		private bool _desactiverTriHoraireParDefautDesMissions;
		private bool _autoriserAccesDonneesPersonnelles;
		private bool _ignorerGeocodageDeDispatch;
		private bool _lireLaNouvelleMission;
		private bool _autoriserTempsDeServiceHorsLigne;
		private bool _ignorerFluxForceDansDispatch;
		private String _ordonnancementValeurTempsDeService;
		private bool _preserverPointsDePassageSuivantDelai;
		private bool _ignorerDroitsVisualisationDispatch;
		private VehicleIdentifierTypeEnum _typeIdentifiantVehicule;
		private String _vehiculeAssocie;
		private bool _DeclarationDeServiceObligatoireAvantAction;
		private bool _activerSyntheseScanColis;
		private bool _activerSyntheseAdresse;
		private string _urlSecureDmobile;
		private string _urlUnSecureDmobile;
		private string _urlWebServiceDmobile;
		private bool _activerInclusionOrdresTerminesSiChauffeurTravaille;
		private bool _desactiverCacheChauffeur;
		private bool _desactiverFiltreOrdreEnCours;
		private string _sousEtatSansSms;
		private bool _debuggerAcceptationRefusDeMission;
		private bool _authentifierViaDispatchConnect;
		private bool _nePasSynchroniserLesColisSurLeFragmentParent;
		private bool _nePasSynchroniserLesColisSurLesFragmentsEnfants;
		private bool _propagerLeCodeABArresGenereSurTousLesFragments;
		private bool _ignorerFiltreIndividuSurFragmentParent;
		private bool _debuggerOrdreNonOrdonnance;
		private bool _disableEntitySearchInOperations;
		private bool _utiliserAzureRelay;
		private bool _utiliserAzureRelayProxy;
		private string _urlMobileAzureRelayProxy;
		private MobileArchitectureEnum _forcerArchitectureMobile;
		private string _secureURLWebServiceDmobileAzureRelay;
		private string _unSecureURLWebServiceDmobileAzureRelay;
		private string _secureURLWebServiceDmobileAzureRelayProxy;
		private string _unSecureURLWebServiceDmobileAzureRelayProxy;
		#endregion

		#region Parameters
		#region Advanced configuration options

		/// <summary>
		/// Obsolete member for backward-compatibility of XML files.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAnyElement]
		public object[] depreacatedFields;

		/// <summary>
		/// Obsolete member for backward-compatibility of XML files.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAnyAttribute]
		public System.Xml.XmlAttribute[] depreacatedAttributes;
		#endregion

		/// <summary>
		/// Contains Dispatch Mobile emission task workflow options.
		/// </summary>
		public DispatchMobileWorkflowOptions() : base()
		{
			TypeIdentifiantVehicule = VehicleIdentifierTypeEnum.Code;
			ForcerArchitectureMobile = MobileArchitectureEnum.Auto;
			UrlMobileAzureRelayProxy = "https://gateway-hub.example/";
			URLUnSecureDmobile = "http://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest/";
			URLSecureDmobile = "https://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest_https/";
			SecureURLWebServiceDmobileAzureRelay = "https://vehicle-relay.example/";
			UnSecureURLWebServiceDmobileAzureRelay = "http://vehicle-relay.example/";
			UnSecureURLWebServiceDmobileAzureRelayProxy = "http://vehicle-relay-bridge.example/";
			SecureURLWebServiceDmobileAzureRelayProxy = "https://vehicle-relay-bridge.example/";
			ReinitialiserAlertingSiDesattribution = true;
			IgnorerGeocodageDeDispatch = true;
		}

		internal String FormatLicensedUrl(String licenseCode)
		{
			if(PlatformSpecificTools.IsWindowsMobile)
			{
				return String.Format("http://{0}.tenant-gateway.example/", StringExtensions.SafeToLower(licenseCode));
			}

			return String.Format(this.UrlMobileAzureRelayProxy, StringExtensions.SafeToLower(licenseCode));
		}

		/// <summary>
		/// Calcul si une architecture Relay Proxy doit être utilisée.
		/// </summary>
		public Boolean UseAzureArchitectureThroughProxy()
		{
			if ((this.ForcerArchitectureMobile == MobileArchitectureEnum.AzureProxy)
				||((this.ForcerArchitectureMobile == MobileArchitectureEnum.Auto)
				&& this.UtiliserAzureRelayProxy))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Calcul si une architecture Relay doit être appliquée.
		/// </summary>
		public Boolean UseAzureArchitecture()
		{
			if(this.UseAzureRelayDirectly())
			{
				return true;
			}

			// Si j'utilise le proxy Azure, j'utilise Azure.
			return this.UseAzureArchitectureThroughProxy();
		}

		internal Boolean IsAzureArchitectureOutsideWindowsMobile() => (!PlatformSpecificTools.IsWindowsMobile && this.UseAzureRelayDirectly());

		internal Boolean UseAzureRelayDirectly()
		{
			if(this.UseAzureArchitectureThroughProxy())
			{
				return false;
			}

			if(this.ForcerArchitectureMobile == MobileArchitectureEnum.Azure)
			{
				return true;
			}

			if(this.ForcerArchitectureMobile == MobileArchitectureEnum.Auto)
			{
				return this.UtiliserAzureRelay;
			}

			return false;
		}

		/// <summary>
		/// Calcul de l'URL du webservice pour mobile Dispatch.
		/// </summary>
		public String ComputeMobileWebServiceUrl(String licenseCode)
		{
			if(licenseCode.IsNullOrWhiteSpace())
			{
				return null;
			}

			String urlWebService = URLUnSecureDmobile;

			// Si une URL a été spécifiée, on l'utilise.
			if(!URLWebServiceDmobile.IsNullOrWhiteSpace() && !IsKnownDispatchUrl(URLWebServiceDmobile))
			{
				urlWebService = URLWebServiceDmobile;
			}
			else if(this.UseAzureArchitectureThroughProxy())
			{
				urlWebService = this.FormatLicensedUrl(licenseCode);
			}
			else if(this.UseAzureRelayDirectly())
			{
				urlWebService = PlatformSpecificTools.IsWindowsMobile ? UnSecureURLWebServiceDmobileAzureRelay : SecureURLWebServiceDmobileAzureRelay;
			}

			return urlWebService;
		}

		internal static Boolean IsKnownDispatchUrl(String url)
		{
			if(url.IsNullOrWhiteSpace())
			{
				return false;
			}

			return url.Any("http://vehicle-relay-bridge.example/",
				"https://vehicle-relay-bridge.example/",
				"http://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest/",
				"https://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest_https/",
				"http://vehicle-relay.example/",
				"https://vehicle-relay.example/",
				"http://{0}.tenant-gateway.example/",
				"https://gateway-hub.example/");
		}

		/// <summary>
		/// Activer l'authentification hors-ligne au démarrage de l'application.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean ActiverAuthentificationHorsLigne
		{
			get { return this._activerAuthentificationHorsLigne; }
			set { this._activerAuthentificationHorsLigne = value; }
		}

		/// <summary>
		/// Notifier un ordre qui a été désattribué par l'exploitation pour être retiré de la liste des missions.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean NotifierOrdreDesattribueParExploitation
		{
			get { return this._notifierOrdreDesattribueParExploitation; }
			set { this._notifierOrdreDesattribueParExploitation = value; }
		}

		/// <summary>
		/// Réinitialiser les compteurs de temps d'accès aux alertings (appels et SMS) lorsque l'alerte est désattribuée (par exemple si l'alerte est attribuée à un autre véhicule, ou si la mission est annulée).
		/// </summary>
		[DefaultValue(true)]
		[XmlAttribute]
		public Boolean ReinitialiserAlertingSiDesattribution
		{
			get { return this._reinitialiserAlertingSiDesattribution; }
			set { this._reinitialiserAlertingSiDesattribution = value; }
		}

		/// <summary>
		/// Désactiver le tri horaire par défaut des missions.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean DesactiverTriHoraireParDefautDesMissions
		{
			get { return this._desactiverTriHoraireParDefautDesMissions; }
			set { this._desactiverTriHoraireParDefautDesMissions = value; }
		}

		/// <summary>
		/// Autoriser l'application à accéder aux données personnelles (temps de repos, informations médicales)
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean AutoriserAccesDonneesPersonnelles
		{
			get { return this._autoriserAccesDonneesPersonnelles; }
			set { this._autoriserAccesDonneesPersonnelles = value; }
		}

		/// <summary>
		/// Ignorer le géocodage calculé par Dispatch et utiliser le géocodage calculé par le flux et envoyé dans l'API.
		/// </summary>
		[DefaultValue(true)]
		[XmlAttribute]
		public Boolean IgnorerGeocodageDeDispatch
		{
			get { return this._ignorerGeocodageDeDispatch; }
			set { this._ignorerGeocodageDeDispatch = value; }
		}

		/// <summary>
		/// Lire la nouvelle mission au démarrage de l'application mobile (seulement pour Windows Mobile).
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean LireLaNouvelleMission
		{
			get { return this._lireLaNouvelleMission; }
			set { this._lireLaNouvelleMission = value; }
		}

		/// <summary>
		/// Autoriser l'utilisateur sur l'application mobile à démarrer, réinitialiser ou supprimer les temps de service en étant hors-ligne.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean AutoriserTempsDeServiceHorsLigne
		{
			get { return this._autoriserTempsDeServiceHorsLigne; }
			set { this._autoriserTempsDeServiceHorsLigne = value; }
		}

		/// <summary>
		/// Ignorer le flux périodique forcé dans Dispatch.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean IgnorerFluxForceDansDispatch
		{
			get { return this._ignorerFluxForceDansDispatch; }
			set { this._ignorerFluxForceDansDispatch = value; }
		}

		/// <summary>
		/// Ordonner les missions et étapes en fonction de la valeur de temps de service spécifiée.
		/// </summary>
		[XmlAttribute]
		public String OrdonnancementValeurTempsDeService
		{
			get { return this._ordonnancementValeurTempsDeService; }
			set { this._ordonnancementValeurTempsDeService = value; }
		}

		/// <summary>
		/// Envoyer du temps de trajet 'résiduel' à Dispatch quand un point de passage est en retard (sinon on envoie zéro).
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean PreserverPointsDePassageSuivantDelai
		{
			get { return this._preserverPointsDePassageSuivantDelai; }
			set { this._preserverPointsDePassageSuivantDelai = value; }
		}

		/// <summary>
		/// Nombre de jours pendant lesquels les points de passage sont conservés quand
		/// PreserverPointsDePassageSuivantDelai est actif.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(1)]
		public int JoursPreserverPointDePassage { get; set; } = 1;

		/// <summary>
		/// Ignorer les droits de visualisation définis dans Dispatch pour l'instant où le chauffeur numérisera un ordre
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean IgnorerDroitsVisualisationDispatch
		{
			get { return this._ignorerDroitsVisualisationDispatch; }
			set { this._ignorerDroitsVisualisationDispatch = value; }
		}

		/// <summary>
		/// Type d'identifiant vehicule à définir pour l'initialisation du véhicule associé.
		/// </summary>
		[WorkflowUserOptionAttribute(false)]
		[DefaultValue(VehicleIdentifierTypeEnum.Code)]
		[XmlAttribute]
		public VehicleIdentifierTypeEnum TypeIdentifiantVehicule
		{
			get { return this._typeIdentifiantVehicule; }
			set { this._typeIdentifiantVehicule = value; }
		}

		/// <summary>
		/// Immatriculation associée à cette machine pour initier l'utilisation d'un véhicule.
		/// </summary>
		[WorkflowUserOptionAttribute(false, true)]
		[XmlAttribute]
		public String VehiculeAssocie
		{
			get { return this._vehiculeAssocie; }
			set { this._vehiculeAssocie = value; }
		}

		/// <summary>
		/// Déclaration de service obligatoire avant action
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean DeclarationDeServiceObligatoireAvantAction
		{
			get { return this._DeclarationDeServiceObligatoireAvantAction; }
			set { this._DeclarationDeServiceObligatoireAvantAction = value; }
		}

		/// <summary>
		/// Activer la synthèse des scans de colis sur l'écran de prise en charge
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean ActiverSyntheseScanColis
		{
			get { return this._activerSyntheseScanColis; }
			set { this._activerSyntheseScanColis = value; }
		}

		/// <summary>
		/// Activer la synthèse des adresses sur l'écran de prise en charge.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean ActiverSyntheseAdresse
		{
			get
			{
				return this._activerSyntheseAdresse;
			}
			set
			{
				this._activerSyntheseAdresse = value;
			}
		}

		/// <summary>
		/// Le lien WebService de Dmobile (sécurisé, par défaut)
		/// </summary>
		[DefaultValue("https://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest_https/")]
		[XmlAttribute]
		[WorkflowResetableOption]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String URLSecureDmobile
		{
			get { return this._urlSecureDmobile; }
			set { this._urlSecureDmobile = value; }
		}

		/// <summary>
		/// Le lien WebService de Dmobile (non sécurisé)
		/// </summary>
		[DefaultValue("http://fleet-app.example/MobileManager/DispatchMobileAPI.svc/rest/")]
		[XmlAttribute]
		[WorkflowResetableOption]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String URLUnSecureDmobile
		{
			get { return this._urlUnSecureDmobile; }
			set { this._urlUnSecureDmobile = value; }
		}

		/// <summary>
		/// Le lien WebService de Dmobile à utiliser à la place des liens par défaut.
		/// </summary>
		[XmlAttribute]
		public String URLWebServiceDmobile
		{
			get { return this._urlWebServiceDmobile; }
			set { this._urlWebServiceDmobile = value; }
		}

		/// <summary>
		/// Activer l'inclusion des ordres terminés sur l'écran 'Mission' lorsque le chauffeur a travaillé aujourd'hui.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean ActiverInclusionOrdresTerminesSiChauffeurTravaille
		{
			get { return this._activerInclusionOrdresTerminesSiChauffeurTravaille; }
			set { this._activerInclusionOrdresTerminesSiChauffeurTravaille = value; }
		}

		/// <summary>
		/// Désactiver le cache des informations sur le chauffeur (pour l'instant utilisé pour le mode relay).
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean DesactiverCacheChauffeur
		{
			get { return this._desactiverCacheChauffeur; }
			set { this._desactiverCacheChauffeur = value; }
		}

		/// <summary>
		/// Désactiver le filtre sur l'affichage du numéro d'ordre de tournée en cours.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean DesactiverFiltreOrdreEnCours
		{
			get { return this._desactiverFiltreOrdreEnCours; }
			set { this._desactiverFiltreOrdreEnCours = value; }
		}

		/// <summary>
		/// Lorsque le chauffeur numérise un ordre, ne pas envoyer de SMS lorsqu'il passe à l'état spécifié.
		/// </summary>
		[XmlAttribute]
		public String SousEtatSansSms
		{
			get { return this._sousEtatSansSms; }
			set { this._sousEtatSansSms = value; }
		}

		/// <summary>
		/// Ignorer les stratégies Dispatch lorsque le chauffeur répond à la notification#alerte de mission (OUI/NON).
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean DebuggerAcceptationRefusDeMission
		{
			get { return this._debuggerAcceptationRefusDeMission; }
			set { this._debuggerAcceptationRefusDeMission = value; }
		}

		/// <summary>
		/// Authentifier les chauffeurs via DispatchConnect
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean AuthentifierViaDispatchConnect
		{
			get { return this._authentifierViaDispatchConnect; }
			set { this._authentifierViaDispatchConnect = value; }
		}

		/// <summary>
		/// Ne pas synchroniser les colis identifiés (et liés) sur le fragment parent lorsqu'ils sont scannés sur un fragment puis/ou son/sa descendant lorsque l'arbre de fragment implémente la liaison des colis via la crossFragmentsTable.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean NePasSynchroniserLesColisSurLeFragmentParent
		{
			get { return this._nePasSynchroniserLesColisSurLeFragmentParent; }
			set { this._nePasSynchroniserLesColisSurLeFragmentParent = value; }
		}

		/// <summary>
		/// Ne pas synchroniser les colis identifiés (et liés) sur les fragments enfants lorqu'ils sont scannés sur un fragment puis/ou un fragment parent lorsque l'arbre de fragment implémente la liaison des colis via la crossFragmentsTable.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean NePasSynchroniserLesColisSurLesFragmentsEnfants
		{
			get { return this._nePasSynchroniserLesColisSurLesFragmentsEnfants; }
			set { this._nePasSynchroniserLesColisSurLesFragmentsEnfants = value; }
		}

		/// <summary>
		/// Propager le code ABB pour le lieu d'arrêt d'une mission sur tous les fragments de l'arbre.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean PropagerLeCodeABArresGenereSurTousLesFragments
		{
			get { return this._propagerLeCodeABArresGenereSurTousLesFragments; }
			set { this._propagerLeCodeABArresGenereSurTousLesFragments = value; }
		}

		/// <summary>
		/// Ignorer les filtres individu appliqués sur le fragment parent sur ses descendants d'un arbre de fragments.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public Boolean IgnorerFiltreIndividuSurFragmentParent
		{
			get { return this._ignorerFiltreIndividuSurFragmentParent; }
			set { this._ignorerFiltreIndividuSurFragmentParent = value; }
		}

		/// <summary>
		/// Debugger l'erreur qui retourne une mission non ordonnée (pour dépannage seulement)
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean DebuggerOrdreNonOrdonnance
		{
			get { return this._debuggerOrdreNonOrdonnance; }
			set { this._debuggerOrdreNonOrdonnance = value; }
		}

		/// <summary>
		/// Désactiver la recherche de fiche colis et arrêts dans les informations du cockpit opérations.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean DisableEntitySearchInOperations
		{
			get { return this._disableEntitySearchInOperations; }
			set { this._disableEntitySearchInOperations = value; }
		}

		/// <summary>
		/// DEPRECATED, UTILISER "ForcerArchitectureMobile".
		/// </summary>
		[WorkflowLoggableOption]
		[DefaultValue(false)]
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[WorkflowResetableOption]
		public Boolean UtiliserAzureRelay
		{
			get { return this._utiliserAzureRelay; }
			set { this._utiliserAzureRelay = value; }
		}

		/// <summary>
		/// DEPRECATED, UTILISER "ForcerArchitectureMobile".
		/// </summary>
		[WorkflowResetableOption]
		[WorkflowLoggableOption]
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public Boolean UtiliserAzureRelayProxy
		{
			get { return this._utiliserAzureRelayProxy; }
			set { this._utiliserAzureRelayProxy = value; }
		}

		/// <summary>
		/// The url for the mobile via azure relay proxy that works with a placeholder for the license code.
		/// </summary>
		[XmlAttribute]
		[WorkflowLoggableOption]
		[WorkflowResetableOption]
		[DefaultValue(UrlMobileAzureRelayProxyHttpsDefault)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String UrlMobileAzureRelayProxy
		{
			get { return _urlMobileAzureRelayProxy; }
			set { _urlMobileAzureRelayProxy = value; }
		}

		/// <summary>
		/// Force l'architecture mobile à utiliser pour se connecter au serveur.
		/// </summary>
		[WorkflowLoggableOption]
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(MobileArchitectureEnum.Auto)]
		public MobileArchitectureEnum ForcerArchitectureMobile
		{
			get { return _forcerArchitectureMobile; }
			set { _forcerArchitectureMobile = value; }
		}

		/// <summary>
		/// The url for azure relay https version.
		/// We add this parameter in case Microsoft keep breaking their services...
		/// </summary>
		[DefaultValue(UrlDmobileAzureRelayHttpsDefault)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		[WorkflowResetableOption]
		public String SecureURLWebServiceDmobileAzureRelay
		{
			get { return _secureURLWebServiceDmobileAzureRelay; }
			set { _secureURLWebServiceDmobileAzureRelay = value; }
		}

		/// <summary>
		/// The url for azure relay, non https version.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		[WorkflowResetableOption]
		[DefaultValue("http://vehicle-relay.example/")]
		public String UnSecureURLWebServiceDmobileAzureRelay
		{
			get { return _unSecureURLWebServiceDmobileAzureRelay; }
			set { _unSecureURLWebServiceDmobileAzureRelay = value; }
		}

		/// <summary>
		/// The url for azure relay proxy https version.
		/// We add this parameter in case Microsoft keep breaking their services...
		/// </summary>
		[DefaultValue("https://vehicle-relay-bridge.example/")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public String SecureURLWebServiceDmobileAzureRelayProxy
		{
			get { return _secureURLWebServiceDmobileAzureRelayProxy; }
			set { _secureURLWebServiceDmobileAzureRelayProxy = value; }
		}

		/// <summary>
		/// The url for azure relay proxy, non https version.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		[DefaultValue("http://vehicle-relay-bridge.example/")]
		public String UnSecureURLWebServiceDmobileAzureRelayProxy
		{
			get { return _unSecureURLWebServiceDmobileAzureRelayProxy; }
			set { _unSecureURLWebServiceDmobileAzureRelayProxy = value; }
		}
		#endregion

		/// <summary>
		/// Vérifier que les données sont valides
		/// </summary>
		public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            IWorkflowResponse response = WorkflowStates.ResolveResponse(this, workflowContext);
            if (!response.Succeeded)
                return response;

            return XmlAttributeFilters.VerifyReflectedCollection(this.depreacatedFields, this.depreacatedAttributes);
        }
    }
}
