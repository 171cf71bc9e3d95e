using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Controllers.API;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary>
    /// État du <see cref="Conducteur"/> au cours d'une session.
    /// </summary>
    [SessionObject]
    public sealed partial class DriverContext : ISessionCacheContext, IAzureRelaySessionCacheContext
    {
        public DriverContext()
        {
            SetDefaultValues();
        }

        internal bool HasSessionSnapshot() => transaction != null;

        internal void BeginSessionSnapshot()
        {
            // A second begin while a snapshot is open keeps the first one, so nested calls share
            // one snapshot.
            if (HasSessionSnapshot())
            {
                return;
            }

            // Only the two positions are copied into the pending snapshot. Later changes go to the
            // snapshot, and sessionState keeps the last committed values until commit or clear.
            transaction = new SessionTimestamps
            {
                LastPosition = sessionState.LastPosition,
                FirstPosition = sessionState.FirstPosition
            };
        }

        internal void CommitSessionSnapshot()
        {
            if (!HasSessionSnapshot())
            {
                return;
            }

            // Commit replaces sessionState with the snapshot object itself, not a copy, and closes
            // the snapshot.
            sessionState = transaction;
            transaction = null;

        }

        /// <summary>
        /// Both the pending snapshot and the committed positions are dropped, so
        /// NeedsSessionRefresh becomes true until a new FirstPosition is set.
        /// </summary>
        internal void ClearSessionSnapshot()
        {
            transaction = null;
            sessionState = new SessionTimestamps();
        }

        internal void ResetSyncMarker()
        {
            // Only LastPosition is cleared, so FirstPosition and the NeedsSessionRefresh result
            // stay as they were.
            long? n = null;
            sessionState.LastPosition = n;
        }

        /// <summary>
        /// True when no state exists or no first position was ever recorded.
        /// </summary>
        internal bool NeedsSessionRefresh() => sessionState == null || !sessionState.FirstPosition.HasValue;

        /// <summary>
        /// En tant que dictionnaire de la forme [Colis.IdOrm]/[Date et heure du dernier non suivi].
        /// On utilise une <see cref="FlowDictionary{TKey, TValue}"/> pour y stocker directement la
        /// date et l'heure plutôt qu'une simple <see cref="FlowList{T}"/> pour pouvoir server
        /// directement un objet directement JSONifiable côté client.
        /// </summary>
        [SessionIgnore, XmlIgnore, JsonIgnore]
        internal FlowDictionary<int, DateTime> MissionTimestamps { get; set; }

        /// <summary>
        /// En tant que dictionnaire de la forme [Colis.IdOrm]/[Cache de géolocalisation]. Sert pour éviter
        /// de spammer le serveur lorsque l'audit des misisons auquelles les codes à barre appartiennent
        /// est activé.
        /// </summary>
        public FlowDictionary<int, MissionGeolocationCache> MissionGeolocationCaches { get; set; }

        /// <summary>
        /// En tant que dictionnaire de la forme [Adresse.CodeORM]/[Date et heure du dernier exceptionnel].
        /// On utilise une <see cref="FlowDictionary{TKey, TValue}"/> pour y stocker directement la
        /// date et l'heure plutôt qu'une simple <see cref="FlowList{T}"/> pour pouvoir server
        /// directement un objet directement JSONifiable côté client.
        /// </summary>
        public FlowDictionary<string, DateTime> CurrentORM { get; set; }

        /// <summary>
        /// En tant que dictionnaire de la forme [Colis.IdOrm]/[Date et heure du dernier normal].
        /// On utilise une <see cref="FlowDictionary{TKey, TValue}"/> pour y stocker directement la
        /// date et l'heure plutôt qu'une simple <see cref="FlowList{T}"/> pour pouvoir server
        /// directement un objet directement JSONifiable côté client.
        /// </summary>
        public FlowDictionary<int, DateTime> CurrentRegularOrder { get; set; }

        /// <summary>
        /// Contient le cache des colis indexés par type. Comparé aux autres cache de colis par type,
        /// celui ci ne contient que les données du détail des colis chargés au cours d'une mission.
        /// </summary>
        public FlowDictionary<string, List<SyntheseParColis>> SyntheseColisParTypo { get; set; }

        /// <summary>
        /// Synthèse de pickup(retrait) et delivery(distribution) par <see cref="Adresse"/>.
        /// </summary>
        public FlowDictionary<int, SyntheseParAdresse> SyntheseAdresse { get; set; }

        /// <summary>
        /// Contient les bordereaux des <see cref="Mission"/> en cours de traitement.
        /// </summary>
        public FlowDictionary<int, FlowList<TransportReportViewModel>> BordereauxMission { get; set; }

        /// <summary>
        /// La dernière <see cref="Declaration"/> enregistrée avec <see cref="TypeDeclaration"/>
        /// <see cref="TypeDeclaration.ServicesTimeRecording"/>.
        /// </summary>
        public Declaration DerniereDeclarationTempsDeService { get; set; }

        /// <summary>
        /// Cette liste sert à server à <see cref="Declaration.ControlValues"/> pour la pré-remplissage au
        /// cours des divers <see cref="ProgressBarActivity"/> devant enregistrer une ou plusieurs valeurs.
        /// </summary>
        public List<string> DernieresValeursDeclarees { get; set; }

        /// <summary>
        /// Si <c>true</c>, alors la récupération et l'utilisation de certaines données sensibles
        /// ne sont pas possible, par exemple les lieux situés à proximité de l'endroit où le
        /// Conducteur se trouve.
        /// </summary>
        public bool GeolocationPrivacyMode { get; set; }

        /// <summary>
        /// Les <see cref="Mission.IdOrm"/> en cours de traçage, c'est à dire celles pour
        /// lesquelles la récupération de coordonnées GPS est demandée.
        /// </summary>
        public List<int> MissionsTrackees { get; set; }

        public bool UseTracking { get; set; }
        /// <summary>
        /// Contient les données de synchronisation entre les applications client et serveur.
        /// </summary>
        public MobileCache Cache { get; set; }

        public string GlobalVar1 { get; set; }

        public string GlobalVar2 { get; set; }

        public string GlobalVar3 { get; set; }

        /// <summary>
        /// Initialise <see cref="Cache"/> avec les valeurs par défaut.
        /// </summary>
        public void SetDefaultValues()
        {
            // May run again on an object restored from a saved cache, so existing containers are
            // kept and only missing ones are created.
            if (Cache == null)
            {
                Cache = new MobileCache();
            }

            Cache.InitializeDefaults();
            if (AzureRelaySession == null)
                AzureRelaySession = new AzureRelaySession();

            AzureRelaySession.SetDefaultValues();


            if (SyntheseColisParTypo == null)
            {
                SyntheseColisParTypo = new FlowDictionary<string, List<SyntheseParColis>>();
            }
            // The empty-string key is a default bucket. ResetCacheState adds it again, so it is
            // always present once defaults or a reset have run.
            if (!SyntheseColisParTypo.ContainsKey(string.Empty))
                SyntheseColisParTypo[string.Empty] = new List<SyntheseParColis>();


            // Thread safety is set again on each call because a deserialized dictionary does not
            // carry this flag.
            SyntheseColisParTypo.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;


            if (SyntheseAdresse == null)
            {
                SyntheseAdresse = new FlowDictionary<int, SyntheseParAdresse>();
            }

            SyntheseAdresse.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;


            if (BordereauxMission == null)
            {
                BordereauxMission = new FlowDictionary<int, FlowList<TransportReportViewModel>>();
            }

            BordereauxMission.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;


            if (MissionTimestamps == null)
            {
                MissionTimestamps = new FlowDictionary<int, DateTime>();
            }

            MissionTimestamps.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

            // The initialisation continues in a second method. Both must run for every collection
            // to be non-null.
            SetDefaultValues_2();
        }

        private void SetDefaultValues_2()
        {
            if (CurrentORM == null)
            {
                CurrentORM = new FlowDictionary<string, DateTime>();
            }

            CurrentORM.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;


            if (CurrentRegularOrder == null)
            {
                CurrentRegularOrder = new FlowDictionary<int, DateTime>();
            }

            CurrentRegularOrder.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;


            if (DernieresValeursDeclarees == null)
            {
                DernieresValeursDeclarees = new List<string>();
            }


            if (MissionsTrackees == null)
            {
                MissionsTrackees = new List<int>();
            }


            if (MissionGeolocationCaches == null)
            {
                MissionGeolocationCaches = new FlowDictionary<int, MissionGeolocationCache>();
            }

            MissionGeolocationCaches.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
        }

        internal void ResetCacheState()
        {
            // A new dictionary is built instead of clearing the old one. It gets the same
            // thread-safety setting and the default empty-string bucket at the end.
            SyntheseColisParTypo = new FlowDictionary<string, List<SyntheseParColis>>
            {
                IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety
            };
            // Clear assumes SetDefaultValues already created these collections; a null one would
            // throw here.
            SyntheseAdresse.Clear();
            MissionsTrackees.Clear();
            CurrentORM.Clear();
            CurrentRegularOrder.Clear();
            UseTracking = false;
            // Restores the empty-string bucket that SetDefaultValues guarantees.
            SyntheseColisParTypo.Add(string.Empty, new List<SyntheseParColis>());
        }

        #region ISessionCacheContext Implementation

        public void OnWorkflowBackgroundWorkerTick(IWorkflowContext workflowContext)
        {
            if (!PlatformSpecificTools.IsAspNetCore)
            {
                IWorkflowResponse response = new Actions.DispatchMobile.SendDriverCurrentLocation().Do(workflowContext);
                // Only unexpected failures are logged. Network, user and already-handled errors
                // are expected while driving.
                if (!response.Succeeded && !response.IsNetworkError && !response.IsUserError && !response.Handled)
                {
                    response.LogAsWarn(workflowContext);
                }
            }
        }

        public void SynchronizeLocalCacheAfterUserWorking(IWorkflowContext workflowContext)
        {
            // Work finished by the user is kept as the committed position state.
            if (HasSessionSnapshot())
                CommitSessionSnapshot();
        }

        public void SynchronizeLocalCacheAfterSendingOperations(IWorkflowContext workflowContext)
        {
            Actions.DispatchMobile.DeprecatedAlerting.ResetLastHistory();
            // Once operations are sent, the position snapshot and the committed state are
            // discarded.
            ClearSessionSnapshot();

            // On ASP.NET Core there is no local driver cache to save.
            if (PlatformSpecificTools.IsAspNetCore)
            {
                return;
            }

            // Without a driver ID there is no driver cache to save.
            if (IsLogged)
            {
                IWorkflowResponse response = new Actions.DispatchMobile.SaveDriverDataCache().Do(workflowContext);
                if (!response.Succeeded && !response.Handled)
                {
                    response.LogAsError(workflowContext);
                }
            }
        }

        public void ClearTemporaryCache(IWorkflowContext workflowContext)
        {

        }

        public void Clear(IWorkflowContext workflowContext)
        {
            // While tracking is on, the caches and tracked missions are kept across a clear so
            // tracking can go on.
            if (!UseTracking)
            {
                ResetCacheState();
            }

            if (!PlatformSpecificTools.IsAspNetCore)
            {
                IWorkflowResponse response = new Actions.DispatchMobile.SaveDriverDataCache().Do(workflowContext);
                if (!response.Succeeded)
                {
                    response.LogAsError(workflowContext);
                }
            }

            // The cast assumes the context is always a WorkflowContext; any other implementation
            // throws here.
            if (((WorkflowContext)workflowContext).Engine.Options.DispatchMobile.UseAzureArchitectureThroughProxy())
            {
                // Dropping the token makes GetValidAccessToken return null until a new one is set.
                ResetAccessToken();
            }
        }


        public bool HasPendingBackgroundDownload(IWorkflowContext workflowContext)
        {
            return false;
        }

        #endregion

        internal static IWorkflowResponse AuthenticateUser(User user, WorkflowContext context)
        {
            AuthenticationArgs args = new AuthenticationArgs
            {
                Context = context,
                Driver = user
            };
            // Exceptions thrown by Authenticate come back as a failed response instead of
            // propagating.
            return MiscTools.ThrowableMethodToWorkflowResponse(new Action(args.Authenticate));
        }

        internal void ApplyAuthenticationResponse(IWorkflowResponse<AuthenticationViewModel> newApiInfoResponse, WorkflowContext context)
        {
            DmobileAPIVersionCode = newApiInfoResponse.Data.DispatchMobileVersionCode;
            DmobileAPIVersionName = newApiInfoResponse.Data.DispatchMobileVersionName;

            // Credentials are stored before Cache.Conducteur changes. The ApiCredential getter
            // reads CurrentDriverId from Cache.Conducteur only when DriverId is 0.
            StoreCredentials(newApiInfoResponse.Data.User, newApiInfoResponse.Data.SessionToken, context);
            Cache.Conducteur = newApiInfoResponse.Data.User;
            // When the server sends no password, the one already held in the credentials is kept,
            // or an empty string if there is none.
            if (Cache.Conducteur.Password.IsNullOrWhiteSpace())
                Cache.Conducteur.Password = ApiCredential.Password ?? string.Empty;
        }

        internal void StoreCredentials(User user, string sessionToken, WorkflowContext context)
        {
            if (WorkflowConfiguration.DeveloperMode && context.Engine.Options.Diagnostic.Debug)
            {
                LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture,
                    "DriverContext.LoginMobileUser() | user.InternalDriverId => {0:0} | user.Login => [{1}]",
                    user.InternalDriverId, user.Login), context);
            }

            // Login and password are copied only when a driver ID was already known. On a first
            // login they are left as they were.
            if (ApiCredential.DriverId > 0)
            {
                ApiCredential.Login = user.Login.SafeTrim();
                ApiCredential.Password = user.Password.SafeTrim();
            }

            if (context.Engine.Options.DispatchMobile.AuthentifierViaDispatchConnect)
            {
                // Si le paramètre "Authentifier conducteur via Dispatch Connect" est à Oui/True, cela a les conséquences suivantes:
                // - on s'authentifie en tant que Dispatch Connect (device type = 0);
                // - on s'authentifie avec le login du conducteur;
                // - le vérification du mot de passe est inhibée côté serveur,
                // - on s'authentifie avec l'IMEI de l'appareil.
                ApiCredential.DeviceType = 0;
            }

            // Set after the check above, so the check sees the previous driver ID and not the new
            // one.
            ApiCredential.DriverId = user.InternalDriverId;
            ApiCredential.Lang = user.Lang;
            // The session token is kept only when session authentication is enabled; otherwise it
            // is cleared.
            ApiCredential.SessionToken = context.Engine.Options.AuthentificationAvecSession ? sessionToken : null;
            ApiCredential.License = context.Engine.Options.CodeLicence;
        }

        public int DmobileAPIVersionCode { get; set; }

        public string DmobileAPIVersionName { get; set; }

        public DateTime? LastWayPointsDownload { get; set; }

        public DriverAuthenticationOptions DriverAuthenticationOptions { get; set; }

        public AzureRelaySession AzureRelaySession { get; set; }

        /// <summary>
        /// Informations de position courante.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        private SessionTimestamps transaction;

        /// <summary>
        /// Informations de position conservées en mémoire jusqu'à la synchronisation avec le serveur ou avec le fichier local.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        internal SessionTimestamps sessionState = new SessionTimestamps();

        #region Propriétés abstraites

        /// <summary>
        /// Obtient l'identifiant pour lequel le Geolocation a été suivi
        /// </summary>
        /// <returns><see cref="TorreRix.Engine.API.DispatchMobile.User.InternalDriverId"/></returns>
        [XmlIgnore, JsonIgnore]
        internal int CurrentDriverId
        {
            // 0 means no driver is known, which IsLogged treats as not logged in.
            get { return Cache == null || Cache.Conducteur == null ? 0 : Cache.Conducteur.InternalDriverId; }
        }

        /// <summary>
        /// Obtient la locale actuelle.
        /// </summary>
        /// <returns><see cref="TorreRix.Engine.API.DispatchMobile.User.Lang"/></returns>
        [XmlIgnore, JsonIgnore]
        public string Language
        {
            get { return Cache == null || Cache.Conducteur == null ? null : Cache.Conducteur.Lang; }
        }

        /// <summary>
        /// Obtient ou définit le code de licence à transmettre à chaque requête d'API.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string LicenseCode
        {
            get { return ApiCredential.License; }
            set { ApiCredential.License = value; }
        }

        /// <summary>
        /// Obtient ou définit le login à transmettre à chaque requête d'API.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string Login
        {
            get { return ApiCredential.Login; }
            set { ApiCredential.Login = value; }
        }

        /// <summary>
        /// Obtient ou définit le mot de passe à transmettre à chaque requête d'API.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string Password
        {
            get { return ApiCredential.Password; }
            set { ApiCredential.Password = value; }
        }


        /// <summary>
        /// Obtient une valuer indiquant si on est logué.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool IsLogged
        {
            get { return CurrentDriverId > 0; }
        }

        #endregion

        private static int PlatformNumber()
        {
            // Numbering follows the Core.DeviceType enum. Any other platform name throws, and so
            // does the first read of ApiCredential on that platform.
            switch (WorkflowEngine.PlatformSpecific.GetPlatformName())
            {
                // See Core.DeviceType enum
                case "Android":
                    return 1;

                case "iOS":
                    return 2;

                case "Windows Phone":
                    return 3;

                case "Windows":
                    return 4;

                case "Mac OS X":
                    return 5;

                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Plateforme non prise en charge [{0}]", WorkflowEngine.PlatformSpecific.GetPlatformName()));
            }
        }

        [XmlIgnore, JsonIgnore]
        private Credential cr;

        /// <summary>
        /// Obtient les informations à passer au serveur en vue de l'authentification.
        /// </summary>
        public Credential ApiCredential
        {
            get
            {
                if (cr == null)
                {
                    // DeviceType is set only when the credential is created. StoreCredentials can
                    // later set it to 0 for Dispatch Connect.
                    cr = new Credential { DeviceType = PlatformNumber() };
                }

                if (cr.DeviceId.IsNullOrWhiteSpace())
                    cr.DeviceId = WorkflowEngine.ConstructorId;

                if (cr.DeviceIMEI.IsNullOrWhiteSpace())
                    cr.DeviceIMEI = PlatformSpecificTools.GetCachedPlatform(null);

                if (cr.Lang.IsNullOrWhiteSpace())
                    cr.Lang = EmbeddedLocalization.DefaultLang;

                // While DriverId is 0 the getter fills it from Cache.Conducteur, so IsLogged and
                // the credential stay in step.
                if (cr.DriverId == 0)
                    cr.DriverId = CurrentDriverId;

                // Le login et le mot de passe sont des champs obligatoires à l'interprétation
                // des requêtes. Bien que pouvant être rétribués à partir du profil, on doit
                // absolument créer les champs au moment de la création/sérialisation d'une
                // requête.
                if (cr.Login == null)
                    cr.Login = string.Empty;

                if (cr.Password == null)
                    cr.Password = string.Empty;

                return cr;
            }
            set
            {
                // A credential assigned here still gets its blank fields filled on the next read.
                cr = value;
            }
        }

        #region WebAPI Access token handling

        /// <summary>
        /// Obtient l'accès token.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        private AccessToken accessToken;

        // Obtient le jetons d'accès à passer en tant que première ligne d'authentification aux requêtes d'API.
        internal string GetValidAccessToken(WorkflowContext context)
        {
            // Null means no usable token: no token set, or the empty one that ResetAccessToken
            // installs.
            if (accessToken == null || accessToken.access_token.IsNullOrWhiteSpace())
            {
                return null;
            }

            // A non-positive expires_in cannot be checked against the grant time, so the token is
            // logged as an error and still returned rather than blocking every request.
            if (accessToken.expires_in < 1)
            {
                LoggingTools.LogError(string.Format("Erreur potentielle dans expires_in. Authentification locale persiste [AccessGrantedDateUtc={0}][expires_in={1}].", accessToken.AccessGrantedDateUtc, accessToken.expires_in), true, context);
                return accessToken.access_token;
            }

            // The number of seconds until the token expires.
            // https://cloudrail.ladesk.com/495206-What-is-OAuth-Token-Refresh-and-How-Does-It-Work
            if (/*(secondesEcouleesDepuisObtentionToken)*/(DateTime.UtcNow - accessToken.AccessGrantedDateUtc).TotalSeconds + /*(securityDelay)*/30 + /*(safetyMargin)*/MobileDispatchHelpers.AutoTrackingSafetyTimeout < /*(expiresIn)*/accessToken.expires_in)
            {
                return accessToken.access_token;
            }
            // Très utile à activer pour distinguer le cas où le service timer est indisponible ou que le token est indisponible, et que le conducteur recoit pas le SMS.
            LoggingTools.LogInfo(string.Format("Géolocalisation non envoyée: token d'authentification expiré [AccessGrantedDateUtc={0}][expires_in={1}].", accessToken.AccessGrantedDateUtc, accessToken.expires_in), context);
            return null;
        }

        internal void SetAccessToken(AccessToken value)
        {
            accessToken = value;
        }

        internal void ResetAccessToken()
        {
            SetAccessToken(new AccessToken());
        }

        #endregion

        private sealed partial class AuthenticationArgs
        {
            public WorkflowContext Context;
            public User Driver;

            /// <summary>
            /// Signs Driver in on DispatchMobile with its login and password (the server checks
            /// them, MobileDispatchHelpers.AuthenticateAndFillCacheByDriver); a refusal throws, so
            /// AuthenticateUser returns it as a failed response.
            /// </summary>
            public void Authenticate()
            {
                if (Driver == null)
                    throw new ArgumentNullException(nameof(Driver));
                var session = MobileDispatchHelpers.GetDriverContext(Context);
                session.ApiCredential.Login = Driver.Login.SafeTrim();
                session.ApiCredential.Password = Driver.Password.SafeTrim();
                var response = MobileDispatchHelpers.AuthenticateAndFillCacheByDriver(session.DriverAuthenticationOptions ?? new DriverAuthenticationOptions(), false, Context);
                response.EnsureSuccess(Context);
            }
        }
    }
}
