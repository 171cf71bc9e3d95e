/*
 * Authenticates a user against one of four back ends, picked from the engine options or from the
 * tag-replaced CredentialType attribute, and on success stores the last login and may export GPS
 * usage statistics. The Handle*Credential methods fill driver, orderer and user contexts from the
 * XML attributes, falling back to the engine's default login, password and licence code. Failed
 * responses go through HandleDMobileResponse and HandleOrdererWebResponse, which run the
 * OnBadCredentials hook, sign out, log and, if enabled, show an error dialog. A download function
 * is cloned and pruned, and its transport, tracked-point and messaging downloads are folded into a
 * single Alerting action before it is resolved.
 */
namespace TorreRix.Engine.Actions
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Xml.Serialization;
  using TorreRix.Engine.API.DispatchMobile;
  using TorreRix.Engine.API.DispatchStore.Response;
  using TorreRix.Engine.Actions.DispatchMobile;
  using TorreRix.Engine.Core;
  using TorreRix.Engine.Core.ExtensionMethods;
  using TorreRix.Engine.Core.Interfaces;
  using TorreRix.Engine.Tools;
  using TorreRix.Engine.ViewModels;
  using TorreRix.Engine.Interfaces.Actions;
  using AuthenticationViewModel = TorreRix.Engine.ViewModels.AuthenticationViewModel;

  ///<summary>
  /// Action qui authentifie un utilisateur sur divers web services. Voici les webservices et le niveau d'authentification correspondant :
  ///   - Niveau 1 : Utilisateur.  
  ///   - Niveau 2 : Chauffeur. 
  ///   - Niveau 3 : Donneur d'ordre. 
  ///   - Niveau 4 : Exploitant.
  ///<para>En cours de chargement, un écran est affiché afin de :</para>
  ///<para>- notifier à l'utilisateur de patienter.</para>
  ///<para>- dans le cas où il y a une erreur, afficher un message d'alerte promptant l'utilisateur de réessayer.</para>
  ///</summary>
  [XmlRoot("Authenticate", Namespace = "", IsNullable = false)]
  public partial class Authenticate : ProcessAction, IAuthenticationAction
  {
    #region Constructors 

    /// <summary>
    /// The XML serializer leaves out attributes whose value equals their DefaultValue, so when it
    /// reads such a document it never assigns them. The constructor must therefore set
    /// ShowErrorDialog and UseLegacyOrdererApi to true, matching their DefaultValue(true);
    /// otherwise an omitted attribute would silently mean false.
    /// </summary>
    public Authenticate()
    {
      // Valeur par défaut malgrès les tests unitaires.
      this.ShowErrorDialog = true;

      //Par défaut utiliser l'ancienne API
      this.UseLegacyOrdererApi = true;
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Only turns UseLatestOrdererApi on, when DispatchOrderer options exist with a non-blank API
    /// base URL. UseLegacyOrdererApi keeps its value (true by default), so both flags can end up
    /// true, which sends AuthenticateWebOrderer down its dual path.
    /// </summary>
    public void SetFlagsForStandardAuthentication(WorkflowContext workflowContext)
    {
      this.UseLatestOrdererApi = workflowContext.Engine.Options.DispatchOrderer != null && !workflowContext.Engine.Options.DispatchOrderer.DispatchOrdererApiBaseUrl.IsNullOrWhiteSpace();
    }

    /// <summary>
    /// Récupère l'identifiant par défaut connu ou celui en cours.
    /// </summary>
    /// <param name="engine"></param>
    /// <returns></returns>
    public static string GetDefaultLogin(WorkflowEngine engine)
    {
      // Builds a context on the engine's current screen and defers to the WorkflowContext
      // overload.
      return Authenticate.GetDefaultLogin(Extension.CreateWorkflowContext(engine, true, engine.ScreenController.CurrentScreenId));
    }

    /// <summary>
    /// Récupère le mot de passe par défaut connu ou celui en cours.
    /// </summary>
    /// <param name="engine"></param>
    /// <returns></returns>
    public static string GetDefaultPassword(WorkflowEngine engine)
    {
      // Builds a context on the engine's current screen and defers to the WorkflowContext
      // overload.
      return Authenticate.GetDefaultPassword(Extension.CreateWorkflowContext(engine, true, engine.ScreenController.CurrentScreenId));
    }

    /// <summary>
    /// Récupère l'identifiant par défaut connu ou celui en cours.
    /// </summary>
    /// <param name="workflowContext"></param>
    /// <returns></returns>
    public static string GetDefaultLogin(WorkflowContext workflowContext)
    {
      if (workflowContext == null)
        throw new ArgumentNullException(nameof(workflowContext));

      // Without options there is no default login to offer, so the result is an empty string
      // rather than an exception.
      if (workflowContext.Engine.Options == null)
        return string.Empty;

      // A configured default login takes precedence over the last login saved on the device.
      if (!workflowContext.Engine.Options.IdentifiantParDefaut.IsNullOrWhiteSpace())
        return workflowContext.Engine.Options.IdentifiantParDefaut;

      // Maps a null or blank LastLogin to string.Empty, so callers never receive null from this
      // method.
      if (WorkflowEngine.CurrentDeviceContext.LastLogin.IsNullOrWhiteSpace())
        return string.Empty;

      return WorkflowEngine.CurrentDeviceContext.LastLogin;
    }

    /// <summary>
    /// Récupère le mot de passe par défaut connu ou celui en cours.
    /// </summary>
    /// <param name="workflowContext"></param>
    /// <returns></returns>
    public static string GetDefaultPassword(WorkflowContext workflowContext)
    {
      if (workflowContext == null)
        throw new ArgumentNullException(nameof(workflowContext));

      // Same guard as GetDefaultLogin, repeated because MotDePasseParDefaut is read from Options
      // below.
      if (workflowContext.Engine.Options == null)
        return string.Empty;

      var defaultLogin = Authenticate.GetDefaultLogin(workflowContext);

      // The default password is only offered when the resolved login is the configured default.
      // Example: IdentifiantParDefaut "driver1" resolves to "driver1", so MotDePasseParDefaut is
      // returned; with a blank default, the login comes from LastLogin (say "jdoe"), which
      // differs, so the result is empty.
      if (defaultLogin.IsNullOrWhiteSpace() || defaultLogin != workflowContext.Engine.Options.IdentifiantParDefaut)
        return string.Empty;

      return workflowContext.Engine.Options.MotDePasseParDefaut;
    }

    /// <summary>
    /// Copies the licence into each service-specific attribute so that whichever authentication
    /// path runs finds it. There is no user licence attribute, so three properties are set here
    /// against four in SetPassword and SetLogin.
    /// </summary>
    public void SetLicense(string license)
    {
      this.DispatchMobileLicense = license;
      this.DispatchQuaiLicense = license;
      this.DispatchWebLicense = license;
    }

    /// <summary>
    /// Sets the password for all four services, including DispatchUserPassword, which
    /// HandleUserWebCredential reads.
    /// </summary>
    public void SetPassword(string password)
    {
      this.DispatchMobilePassword = password;
      this.DispatchQuaiPassword = password;
      this.DispatchWebPassword = password;
      this.DispatchUserPassword = password;
    }

    /// <summary>
    /// Sets the login for all four services, so whichever path RunCore picks sees the same value.
    /// </summary>
    public void SetLogin(string login)
    {
      this.DispatchMobileLogin = login;
      this.DispatchQuaiLogin = login;
      this.DispatchWebLogin = login;
      this.DispatchUserLogin = login;
    }

    #endregion

    #region Methods 

    /// <summary>
    /// Entry point of the action. It validates the licence, prepares the engine, dispatches on the
    /// credential type and, after a real success, runs the post-login bookkeeping.
    /// </summary>
    internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
    {
      // A blank licence code stops the action before any network call and returns a translated
      // message instead of throwing.
      if (workflowContext.Engine.Options.CodeLicence.IsNullOrWhiteSpace())
        return new WorkflowResponse
        {
          Succeeded = false,
          UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("CodeLicence.IsNullOrEmpty", workflowContext)
        };

      WorkflowEngine.SetConstructorId();

      // Screen controllers are re-registered only when the action is allowed to change local data.
      if (!this.DoNotChangeLocalData)
        workflowContext.Engine.RegisterScreenControllers();

      // Clears the engine's tag replacer before logging in.
      workflowContext.Engine.TagReplacer = null;

      // An unrecognised enum value throws NotSupportedException, whose message is the options'
      // TypeIdentifiantConnexion value.
      var response = this.GetCredentialType(workflowContext) switch
      {
        CredentialTypeEnum.Utilisateur => this.AuthenticateQuai(workflowContext),

        CredentialTypeEnum.Chauffeur => this.AuthenticateDriver(workflowContext),

        CredentialTypeEnum.DonneurOrdre => this.AuthenticateWebOrderer(workflowContext),

        CredentialTypeEnum.Exploitant => this.AuthenticateWebStore(workflowContext),

        _ => throw new NotSupportedException(workflowContext.Engine.Options.TypeIdentifiantConnexion.ToString()),
      };

      // Canceled responses can still report Succeeded, so both conditions are checked before
      // recording anything.
      if (response.Succeeded && !response.CanceledByUser)
      {
        var firstSessionCacheItem = workflowContext.Engine.GetLocalizationService().ListAllSessionsCacheItems().SafeFirstItem();

        // When no session cache item is found the last login is not saved, and the GPS statistics
        // export below is skipped as well.
        if (firstSessionCacheItem != null)
        {
          WorkflowEngine.SaveLastLogin(workflowContext, firstSessionCacheItem.Login);

          // When GPS usage tracing is on, the session statistics are marked dirty first, so that
          // the export that follows has data to write.
          if (workflowContext.Engine.Options.DispatchGeoloc.TracerUtilisationDuGps)
          {
            WorkflowEngine.CurrentDeviceContext.CollectSessionStatistics.SetDataIsDirty(true);
            WorkflowEngine.CurrentDeviceContext.CollectSessionStatistics.ExportDataSources(true);
          }
        }
      }

      return response;
    }

    /// <summary>
    /// The options' TypeIdentifiantConnexion is the default. A non-blank CredentialType attribute
    /// overrides it after tag replacement against DataSource; for example "Chauffeur" yields
    /// CredentialTypeEnum.Chauffeur.
    /// </summary>
    private CredentialTypeEnum GetCredentialType(WorkflowContext workflowContext)
    {
      var credentialType = workflowContext.Engine.Options.TypeIdentifiantConnexion;

      // Tags are replaced here whatever ReplaceTags is set to.
      var credentialLabel = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.CredentialType, this.DataSource);

      if (!credentialLabel.IsNullOrWhiteSpace())
        credentialType = credentialLabel.ToEnum<CredentialTypeEnum>();

      return credentialType;
    }

    /// <summary>
    /// Chooses between the legacy orderer API, the latest web API, or both run side by side, based
    /// on the two compatibility flags.
    /// </summary>
    private IWorkflowResponse AuthenticateWebOrderer(WorkflowContext workflowContext)
    {
      // Turning both flags off is a configuration error and throws rather than picking one.
      if (!this.UseLegacyOrdererApi && !this.UseLatestOrdererApi)
        throw new InvalidOperationException("Vous devez sélectionner le comportement de compatibilité en développant le paramètre UseLegacyOrdererApi ou UseLatestOrdererApi");

      // Dual mode: the legacy login runs on a background task while AuthenticateWeb runs on the
      // current thread. Both are called with false here, whereas the single-API paths below pass
      // true.
      if (this.UseLegacyOrdererApi && this.UseLatestOrdererApi)
      {
        IWorkflowResponse ooresponse = null;

        // Created non-signalled; the background task closes it once ooresponse has been stored,
        // and the main thread waits on it below.
        var resetAzure = new System.Threading.ManualResetEvent(false);

        MiscTools.RunTask(() =>
         {
           ooresponse = this.AuthenticateAsOrderer(workflowContext, false);
           resetAzure.SafeClose();
         }, nameof(AuthenticateWebOrderer));

        // The web login runs while the legacy login is still in progress.
        var response = this.AuthenticateWeb(workflowContext, false);

        // A failed web login returns at once without waiting for the legacy task; the event is
        // closed so the task's own close finds it already closed.
        if (!response.Succeeded)
        {
          resetAzure.SafeClose();
          return response;
        }

        // Attendre le resultat de l'ancien login pendant 2 minutes
        resetAzure.SafeWaitOneAndClose((int)MathAndUnitTools.MinuteToMs(2));

        // A null result here means the legacy login did not store a response within the 120000 ms
        // wait (MinuteToMs(2)).
        if (ooresponse == null)
          return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "L'option de connexion UWP a échoué. Redémarrez le logiciel et réessayez" };

        // Both logins must succeed; a legacy failure is returned as is, even though the web login
        // succeeded.
        if (!ooresponse.Succeeded)
          return ooresponse;

        // Once both logins succeed, the engine's after-authentication function is resolved with
        // its flag set to true, and that outcome replaces the web response.
        var afterAuthenticationFunction = workflowContext.Engine.GetOrCreateAfterAuthFunction(workflowContext);

        if (afterAuthenticationFunction != null)
        {
          var state = new WorkflowStates.FlagState();
          state.SetFlag(true);
          return WorkflowStates.ResolveResponse(afterAuthenticationFunction, workflowContext, state);
        }

        // Without an after-authentication function, the web response is returned as the result.
        return response;
      }

      // Latest only goes straight to the web API. Legacy only goes through
      // AuthenticateAsOrderer.
      if (!this.UseLegacyOrdererApi)
        return this.AuthenticateWeb(workflowContext, true);

      return this.AuthenticateAsOrderer(workflowContext, true);
    }

    /// <summary>
    /// Shared failure handler for orderer and DispatchMobile responses; requestApiDestination
    /// selects which API session is signed out.
    /// </summary>
    private IWorkflowResponse HandleOrdererWebResponse(WorkflowContext workflowContext, IWorkflowResponse response, RequestApiDestinationEnum requestApiDestination)
    {
      // A custom OnBadCredentials action only short-circuits when it sets
      // ReturnThisResponseToCaller; otherwise normal handling continues.
      if (response.IsBadCredentialError && !this.OnBadCredentials.IsNullOrWhiteSpace())
      {
        var customResponse = WorkflowEngine.Exec(this.OnBadCredentials, workflowContext, this.DataSource);

        if (customResponse.ReturnThisResponseToCaller)
          return customResponse;
      }

      // Signs out of the given API so that a partial session does not survive the failed login.
      if (!this.DoNotChangeLocalData)
        workflowContext.Engine.GetLocalizationService().SignOut(requestApiDestination, workflowContext);

      // Canceled logins are not logged, and the warning is written only in debug mode.
      if (!response.CanceledByUser && workflowContext.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogWarn($"{nameof(this.HandleOrdererWebResponse)} : " + response.GetErrorMessage(workflowContext), response.Error, workflowContext);

      // With the dialog off, the response is returned without being marked as a user error or
      // handled.
      if (!this.ShowErrorDialog)
        return response;

      // The response is marked handled before the dialog check, so canceled logins are also
      // flagged without a message being shown.
      response.IsUserError = true;
      response.Handled = true;

      if (!response.CanceledByUser)
      {
        // Network errors get the generic translated message for the "exp_err_host" key instead of
        // the response's own text.
        var userFriendlyErrorMessage = response.IsNetworkError ? EmbeddedLocalization.GetTranslation("exp_err_host", workflowContext) : response.GetErrorMessage(workflowContext);

        ShowDialog.ShowErrorMessage(workflowContext, userFriendlyErrorMessage);
      }

      return response;
    }

    /// <summary>
    /// Passed to the driver authentication helpers and to the endpoint reachability check in
    /// AuthenticateAsOrderer.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool AutoWaitScreen { get; set; }

    /// <summary>
    /// Controls whether HandleOrdererWebResponse shows a dialog and marks the response handled; the
    /// constructor sets it to true.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(true)]

    public bool ShowErrorDialog { get; set; }

    /// <summary>
    /// When true, every credential attribute read by the Handle*Credential methods is trimmed and
    /// then tag-replaced against DataSource; when false, it is only trimmed.
    /// </summary>
    [DefaultValue(false)]
    [XmlAttribute]
    public bool ReplaceTags { get; set; }

    /// <summary>
    /// XmlSerializer calls ShouldSerialize{Property} to decide whether to write the attribute, so a
    /// null or empty value is left out.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeOnAuthenticationSucceeded()
    {
      return !string.IsNullOrEmpty(this.OnAuthenticationSucceeded);
    }

    /// <summary>
    /// Name of an action run after a successful driver login, with the authentication data as its
    /// data source; its response is returned only if it sets ReturnThisResponseToCaller.
    /// </summary>
    [XmlAttribute]
    public string OnAuthenticationSucceeded { get; set; }

    /// <summary>
    /// Leaves OnBadCredentials out of the XML when it is null or empty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeOnBadCredentials()
    {
      return !string.IsNullOrEmpty(this.OnBadCredentials);
    }

    /// <summary>
    /// Name of an action run on bad-credential errors with this action's DataSource.
    /// </summary>
    [XmlAttribute]
    public string OnBadCredentials { get; set; }

    /// <summary>
    /// Leaves CredentialType out of the XML when it is null or empty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeCredentialType()
    {
      return !string.IsNullOrEmpty(this.CredentialType);
    }

    /// <summary>
    /// Optional credential type label, tag-replaced and parsed in GetCredentialType to override the
    /// engine option.
    /// </summary>
    [XmlAttribute]
    public string CredentialType { get; set; }

    /// <summary>
    /// Keeps the device context's DispatchMobile Azure relay keys in line with the server and
    /// persists them only when one of them changed.
    /// </summary>
    internal static void SyncAzureRelayKeys(WorkflowContext workflowContext)
    {
      // Does nothing unless DispatchMobile is configured for the Azure architecture.
      if (!workflowContext.Engine.Options.DispatchMobile.UseAzureArchitecture())
        return;

      // A failed key fetch is logged and the stored keys are kept unchanged.
      var response = DelegateStore.GetDMobileAzureRelayKeys(workflowContext);

      if (!response.Succeeded)
      {
        response.LogAsError(workflowContext);
        return;
      }

      // Each key is compared ignoring case and replaced on its own. If only the secondary key
      // differs, only that one is written, followed by a single save.
      var forceExport = false;

      if (!string.Equals(response.Data.DMobileAzureRelayPrimaryKey, WorkflowEngine.CurrentDeviceContext.AzureRelayDispatchMobilePrimarySharedAccessKey, StringComparison.OrdinalIgnoreCase))
      {
        WorkflowEngine.CurrentDeviceContext.AzureRelayDispatchMobilePrimarySharedAccessKey = response.Data.DMobileAzureRelayPrimaryKey;
        forceExport = true;
      }

      if (!string.Equals(response.Data.DMobileAzureRelaySecondaryKey, WorkflowEngine.CurrentDeviceContext.AzureRelayDispatchMobileSecondarySharedAccessKey, StringComparison.OrdinalIgnoreCase))
      {
        WorkflowEngine.CurrentDeviceContext.AzureRelayDispatchMobileSecondarySharedAccessKey = response.Data.DMobileAzureRelaySecondaryKey;
        forceExport = true;
      }

      // Skips the database write when both keys already match.
      if (!forceExport)
        return;

      // A save failure is logged but not returned; this method reports nothing to its caller.
      var exportResponse = WorkflowEngine.DataBase.SaveDeviceContext(WorkflowEngine.CurrentDeviceContext);

      if (!exportResponse.Succeeded)
        exportResponse.LogAsError(workflowContext);
    }

    /// <summary>
    /// Driver login. It chooses online or offline authentication, fills in gaps in the returned
    /// user from the credential that was sent, and runs the success hook.
    /// </summary>
    private IWorkflowResponse AuthenticateMobile(WorkflowContext workflowContext)
    {
      var dMobileCredential = this.BuildApiCredential(workflowContext);

      // Options that decide what the helpers load along with the driver: agency or subcontractor
      // address id, full address, driver photo and the current language.
      var dMobileAuthenticationOptions = new DriverAuthenticationOptions
      {
        LoadAgencyOrSubcontractorIdAddress = this.LoadAgencyOrSubcontractorAddressId,
        LoadAgencyOrSubcontractorAddress = this.LoadAgencyOrSubcontractorFullAddress,
        LoadDriverPicture = this.LoadDriverPhoto,
        Language = EmbeddedLocalization.GetCurrentLanguage(workflowContext),
      };

      // Offline authentication is used when local data must not change or the current frame asks
      // for local credentials; otherwise the online helper is used.
      var authenticationResponse = (this.DoNotChangeLocalData || workflowContext.GetCurrentFrame().UseLocalCredentials) ? MobileDispatchHelpers.AuthenticateAndFillCacheByDriverOffLine(dMobileAuthenticationOptions, this.AutoWaitScreen, workflowContext) : MobileDispatchHelpers.AuthenticateAndFillCacheByDriver(dMobileAuthenticationOptions, this.AutoWaitScreen, workflowContext);

      if (!authenticationResponse.Succeeded)
        return this.HandleDMobileResponse(authenticationResponse, workflowContext);

      // The login, password and driver id returned by the service are kept when present; blank or
      // non-positive ones are filled from the credential that was sent.
      if (authenticationResponse.Data.User.Login.IsNullOrWhiteSpace())
        authenticationResponse.Data.User.Login = dMobileCredential.Login;

      if (authenticationResponse.Data.User.Password.IsNullOrWhiteSpace())
        authenticationResponse.Data.User.Password = dMobileCredential.Password;

      if (authenticationResponse.Data.User.InternalDriverId <= 0)
        authenticationResponse.Data.User.InternalDriverId = dMobileCredential.InternalDriverId;

      // After both sources a driver id that is still zero or negative is treated as fatal and
      // throws.
      if (authenticationResponse.Data.User.InternalDriverId <= 0)
        throw new InvalidOperationException("local Id non résolu !");

      if (!this.OnAuthenticationSucceeded.IsNullOrWhiteSpace())
      {
        var actionResult = WorkflowEngine.Exec(this.OnAuthenticationSucceeded, workflowContext, authenticationResponse.Data);

        if (actionResult.ReturnThisResponseToCaller)
          return actionResult;
      }

      // Local or offline logins return plain success and skip HandleDMobileResponseAsDriver, so no
      // geolocation refresh happens for them.
      return (this.DoNotChangeLocalData || workflowContext.GetCurrentFrame().UseLocalCredentials) ? new WorkflowResponse() { Succeeded = true } : this.HandleDMobileResponseAsDriver(authenticationResponse, workflowContext, dMobileCredential);
    }

    /// <summary>
    /// Handles a failed DispatchMobile login, with an optional fallback to offline authentication.
    /// </summary>
    private IWorkflowResponse HandleDMobileResponse(IWorkflowResponse response, WorkflowContext workflowContext)
    {
      if (response.IsBadCredentialError && !this.OnBadCredentials.IsNullOrWhiteSpace())
      {
        var customResponse = WorkflowEngine.Exec(this.OnBadCredentials, workflowContext, this.DataSource);

        if (customResponse.ReturnThisResponseToCaller)
          return customResponse;
      }

      // The offline fallback needs all four conditions: local data may change, the frame is not
      // already using local credentials, the failure is a network error, and offline
      // authentication is enabled in options.
      if (!this.DoNotChangeLocalData && !workflowContext.GetCurrentFrame().UseLocalCredentials && response.IsNetworkError && workflowContext.Engine.Options.DispatchMobile.ActiverAuthentificationHorsLigne)
        return this.AuthenticateMobileOffline(response, workflowContext);

      // Every other failure goes through the shared handler, signing out of DispatchMobile.
      return this.HandleOrdererWebResponse(workflowContext, response, RequestApiDestinationEnum.DispatchMobile);
    }

    /// <summary>
    /// After HandleDriverResponse, a successful, non-canceled login refreshes geolocation when
    /// either continuous GPS or one-off geolocation is enabled.
    /// </summary>
    private IWorkflowResponse HandleDMobileResponseAsDriver(IWorkflowResponse<AuthenticationViewModel> response, WorkflowContext workflowContext, User dMobileCredential)
    {
      var handleResponse = this.HandleDriverResponse(response, workflowContext, dMobileCredential);

      if (handleResponse.Succeeded && !handleResponse.CanceledByUser && (workflowContext.Engine.Options.DispatchGeoloc.ActiverGPS || workflowContext.Engine.Options.DispatchGeoloc.AutoriserGeolocalisationPonctuelle))
        PackageStorage.GeolocateOrRefreshCacheIfNeeded(workflowContext);

      return handleResponse;
    }

    /// <summary>
    /// Runs OnDriverCacheLoadingFailed, if set, with no data source; the original failure is kept
    /// unless that action sets ReturnThisResponseToCaller.
    /// </summary>
    private IWorkflowResponse HandleCacheDriverLoadingFailed(IWorkflowResponse response, WorkflowContext workflowContext)
    {
      if (this.OnDriverCacheLoadingFailed.IsNullOrWhiteSpace())
        return response;

      var actionResult = WorkflowEngine.Exec(this.OnDriverCacheLoadingFailed, workflowContext, null);

      if (!actionResult.ReturnThisResponseToCaller)
        return response;

      return actionResult;
    }

    /// <summary>
    /// Removes, from the clone's list only, SMS sending when the user may not send from the device,
    /// and personal-data downloads when options forbid access to personal data.
    /// </summary>
    private static void RemoveDownloadActions(WorkflowContext workflowContext, IActionsHolder authenticationFunctionClone, User data)
    {
      if (!data.IsAllowedToSendSmsFromDevice)
      {
        _ = authenticationFunctionClone.Actions.RemoveAll(x => x is SendSms);
      }

      if (!workflowContext.Engine.Options.DispatchMobile.AutoriserAccesDonneesPersonnelles)
      {
        _ = authenticationFunctionClone.Actions.RemoveAll(x => x is DownloadDriverPersonalData);
      }
    }

    /// <summary>
    /// True only for a non-null date on or before the reference. Example: 10:00 against 10:05 gives
    /// true, and null gives false.
    /// </summary>
    private static bool IsDueForRefresh(DateTime? dateTime, DateTime dateReference)
    {
      return dateTime != null && dateTime <= dateReference;
    }

    /// <summary>
    /// Builds and resolves a pruned copy of the download function. In parallel mode its downloads
    /// are flagged as background jobs; otherwise the download actions are run first.
    /// </summary>
    private IWorkflowResponse GetAuthenticationFunction(Function authenticationFunction, User data, bool runAsParallel, WorkflowContext workflowContext)
    {
      if (workflowContext.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug("Création de la Function de téléchargement de l'utilisateur.", workflowContext);

      // The list is new, so removals leave the source function's list intact, but the action
      // objects are the same instances. Flags set below (BackgroundJob, RetryCount,
      // TimeBetweenTry, and the Alerting settings) therefore also change the objects held by the
      // source function.
      var authenticationFunctionClone = new Function
      {
        Name = authenticationFunction.Name,
        Actions = new List<ProcessAction>(authenticationFunction.Actions ?? new List<ProcessAction>()),
      };

      Authenticate.RemoveDownloadActions(workflowContext, authenticationFunctionClone, data);

      // Runs before the parallel flags are set, so the merges into Alerting only skip actions that
      // were already background jobs in the source.
      Authenticate.RemoveForbittenOrDuplicatedDownloadActions(workflowContext, authenticationFunctionClone);

      if (runAsParallel)
      {
        foreach (var action in authenticationFunctionClone.Actions.Where(x => x is IDownloadDataAction))
        {
          action.BackgroundJob = true;
        }
      }
      else
      {
        // A failed run of the download actions returns before the function is resolved.
        var result = Authenticate.RunDownloadActions(workflowContext, authenticationFunctionClone);

        if (!result.Succeeded)
          return result;

        // Retry settings from this action are copied to the download actions only when RetryCount
        // is positive.
        if (base.RetryCount > 0)
        {
          foreach (var action in authenticationFunctionClone.Actions.Where(x => x is IDownloadDataAction))
          {
            action.RetryCount = base.RetryCount;
            action.TimeBetweenTry = base.TimeBetweenTry;
          }
        }
      }

      // The function is resolved with its flag set to true, as with the after-authentication
      // function.
      var state = new WorkflowStates.FlagState();
      state.SetFlag(true);
      return WorkflowStates.ResolveResponse(authenticationFunctionClone, workflowContext, state);
    }

    /// <summary>
    /// Order of steps: V9 removals first, then transports, tracked points and messaging are merged
    /// in turn into the one Alerting action.
    /// </summary>
    private static void RemoveForbittenOrDuplicatedDownloadActions(WorkflowContext workflowContext, IActionsHolder authenticationFunction)
    {
      Authenticate.RemoveForbittenV9DownloadActions(workflowContext, authenticationFunction);

      Authenticate.RemoveTransportDownloadActions(workflowContext, authenticationFunction);

      Authenticate.RunAlerts(authenticationFunction);

      Authenticate.RunMessages(authenticationFunction);
    }

    /// <summary>
    /// Folds the first foreground, unrestricted DownloadTransports into the Alerting action and
    /// removes it. Background or restricted transport downloads stay as they are.
    /// </summary>
    private static void RemoveTransportDownloadActions(WorkflowContext workflowContext, IActionsHolder authenticationActions)
    {
      var downloadTransactionsFunction = authenticationActions.Actions.FirstOrDefault(x => x is DownloadTransports) as DownloadTransports;

      // Si le telechargement des transports n'a pas lieu, aucun besoin de télécharger les alertes de transports.

      if (downloadTransactionsFunction != null && !downloadTransactionsFunction.BackgroundJob && downloadTransactionsFunction.IsUnrestricted())
      {
        // L'initialisation du téléchargement des transports passe par les alertes.
        var indexedAlertFunction = Authenticate.FindOrCreateAlertingAction(authenticationActions);

        indexedAlertFunction.EnableTransportAlerting = true;
        Instruction.CopyProcessActionAttributes(downloadTransactionsFunction, indexedAlertFunction, true);
        OrderStateLabels.CopyLoadOptions(downloadTransactionsFunction, indexedAlertFunction, workflowContext);

        // The download is removed only after its attributes and load options have been copied onto
        // Alerting.
        _ = authenticationActions.Actions.Remove(downloadTransactionsFunction);
      }
    }

    /// <summary>
    /// Folds the first foreground DownloadTrackedPoints into Alerting, together with its
    /// OnNewTrackedPackageAnnounced handler; later duplicates are not touched.
    /// </summary>
    private static void RunAlerts(IActionsHolder authenticationActions)
    {
      var downloadTrackedPointsAction = authenticationActions.Actions.FirstOrDefault(x => x is DownloadTrackedPoints) as DownloadTrackedPoints;

      if (downloadTrackedPointsAction == null || downloadTrackedPointsAction.BackgroundJob)
        return;

      var indexedAlertFunction = Authenticate.FindOrCreateAlertingAction(authenticationActions);

      indexedAlertFunction.EnableTrackedPointAlerting = true;
      Instruction.CopyProcessActionAttributes(downloadTrackedPointsAction, indexedAlertFunction, true);
      indexedAlertFunction.OnNewTrackedPackageAnnounced = downloadTrackedPointsAction.OnNewTrackedPackageAnnounced;

      // Ne pas oublier de retirer la fonction de téléchargement 
      _ = authenticationActions.Actions.Remove(downloadTrackedPointsAction);
    }

    /// <summary>
    /// Folds the first foreground DownloadInstantMessagingDialogs into Alerting and removes it.
    /// </summary>
    private static void RunMessages(IActionsHolder authenticationActions)
    {
      var downloadInstantMessagingDialogs = authenticationActions.Actions.FirstOrDefault(x => x is DownloadInstantMessagingDialogs) as DownloadInstantMessagingDialogs;

      if (downloadInstantMessagingDialogs == null || downloadInstantMessagingDialogs.BackgroundJob)
        return;

      var indexedAlertFunction = Authenticate.FindOrCreateAlertingAction(authenticationActions);

      indexedAlertFunction.EnableInstantMessagingAlerting = true;
      Instruction.CopyProcessActionAttributes(downloadInstantMessagingDialogs, indexedAlertFunction, true);

      _ = authenticationActions.Actions.Remove(downloadInstantMessagingDialogs);
    }

    /// <summary>
    /// Returns the first Alerting in the list. If there is none, it creates an internal one at
    /// index 0, which the later merges then reuse, so a single Alerting carries every merged
    /// option.
    /// </summary>
    private static Alerting FindOrCreateAlertingAction(IActionsHolder authenticationActions)
    {
      var transportAlertAction = authenticationActions.Actions.FirstOrDefault(x => x is Alerting) as Alerting;

      if (transportAlertAction != null)
        return transportAlertAction;

      transportAlertAction = new Alerting
      {
        IsInternalAction = true
      };

      authenticationActions.Actions.Insert(0, transportAlertAction);

      return transportAlertAction;
    }

    /// <summary>
    /// Fills the driver's API credential, attribute first. Example: a blank DispatchMobileLogin, a
    /// blank stored login and an IdentifiantParDefaut of " bob " give "bob".
    /// </summary>
    private void HandleCredential(WorkflowContext workflowContext, DriverContext driverContext)
    {
      this.HandleLocalId(workflowContext, driverContext);

      // A non-blank stored login or password is kept when the attribute is blank; the engine
      // default is used only when both are blank.
      if (!this.DispatchMobileLogin.IsNullOrWhiteSpace())
        driverContext.ApiCredential.Login = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchMobileLogin.SafeTrim(), this.DataSource) : this.DispatchMobileLogin.SafeTrim();
      else if (driverContext.ApiCredential.Login.IsNullOrWhiteSpace())
        driverContext.ApiCredential.Login = workflowContext.Engine.Options.IdentifiantParDefaut.SafeTrim();

      if (!this.DispatchMobilePassword.IsNullOrWhiteSpace())
        driverContext.ApiCredential.Password = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchMobilePassword.SafeTrim(), this.DataSource) : this.DispatchMobilePassword.SafeTrim();
      else if (driverContext.ApiCredential.Password.IsNullOrWhiteSpace())
        driverContext.ApiCredential.Password = workflowContext.Engine.Options.MotDePasseParDefaut.SafeTrim();

      // The driver id is parsed only when the attribute is set; otherwise the existing value is
      // kept.
      if (!this.DispatchMobileDriverId.IsNullOrWhiteSpace())
        driverContext.ApiCredential.DriverId = ParsingTools.ParseInt32(this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchMobileDriverId, this.DataSource) : this.DispatchMobileDriverId, true, workflowContext);

      // Unlike login and password, the session token is reset to null when the attribute is blank.
      if (!this.DispatchMobileConnectionToken.IsNullOrWhiteSpace())
        driverContext.ApiCredential.SessionToken = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchMobileConnectionToken.SafeTrim(), this.DataSource) : this.DispatchMobileConnectionToken.SafeTrim();
      else
        driverContext.ApiCredential.SessionToken = null;
    }

    /// <summary>
    /// Licence order is the attribute, then the options' CodeLicence; if both are blank, the
    /// existing licence is left as it is.
    /// </summary>
    private void HandleLocalId(WorkflowContext workflowContext, DriverContext driverContext)
    {
      if (!this.DispatchMobileLicense.IsNullOrWhiteSpace())
        driverContext.ApiCredential.License = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchMobileLicense.SafeTrim(), this.DataSource) : this.DispatchMobileLicense.SafeTrim();
      else if (!workflowContext.Engine.Options.CodeLicence.IsNullOrWhiteSpace())
        driverContext.ApiCredential.License = workflowContext.Engine.Options.CodeLicence.SafeTrim();
    }

    /// <summary>
    /// Resolves a vehicle-attribution transaction with two Set actions: the vehicle return
    /// attribute gets WorkflowTruncateTexts.ORIGINE_NULL, and the vehicle code or registration,
    /// depending on TypeIdentifiantVehicule, gets VehiculeAssocie. It runs against the context's
    /// variable bag.
    /// </summary>
    private static IWorkflowResponse RunActionsParallel(WorkflowContext context)
    {
      if (context.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug("Démarrage du téléchargement des informations de l'utilisateur.", context);

      return WorkflowStates.ResolveResponse(new Transaction { Action = ActionARealiserEnum.AttributionVehicule, ApplyOn = SensActionARealiserEnum.ActionUnique, Actions = new List<ProcessAction> { new Set { BusinessObject = ElementMetierEnum.AttributRetourVehicule, Value = WorkflowTruncateTexts.ORIGINE_NULL, ReplaceTags = false, DataSource = null }, new Set { BusinessObject = context.Engine.Options.DispatchMobile.TypeIdentifiantVehicule == VehicleIdentifierTypeEnum.Code ? ElementMetierEnum.CodeVehicule : ElementMetierEnum.ImmatriculationVehicule, Value = context.Engine.Options.DispatchMobile.VehiculeAssocie, ReplaceTags = false, DataSource = null }, }, DataSource = null }, context, new WorkflowStates.ResponseStateBase(context.GetVariableBag()));
    }

    [DefaultValue(false)]
    [XmlAttribute]
    public bool LoadDriverPhoto { get; set; }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool LoadAgencyOrSubcontractorAddressId { get; set; }

    [DefaultValue(false)]
    [XmlAttribute]
    public bool LoadAgencyOrSubcontractorFullAddress { get; set; }

    [DefaultValue(false)]
    [XmlAttribute]
    public bool DisableOnAfterAuthentication { get; set; }

    [XmlAttribute]
    public string DispatchMobileLicense { get; set; }

    /// <summary>
    /// Text that is parsed to an integer in HandleCredential after optional tag replacement.
    /// </summary>
    [XmlAttribute]
    public string DispatchMobileDriverId { get; set; }

    [XmlAttribute]
    public string DispatchMobileLogin { get; set; }

    [XmlAttribute]
    public string DispatchMobileConnectionToken { get; set; }

    [XmlAttribute]
    public string DispatchMobilePassword { get; set; }

    /// <summary>
    /// Name of an action run by HandleCacheDriverLoadingFailed.
    /// </summary>
    [XmlAttribute]
    public string OnDriverCacheLoadingFailed { get; set; }

    /// <summary>
    /// Fills the orderer context's top-level fields. The licence code is always overwritten from
    /// options; login and password follow the attribute, stored value, then default order.
    /// </summary>
    private void HandleOrdererCredential(WorkflowContext workflowContext, OrdererContext ordererContext)
    {
      if (workflowContext.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug($"{nameof(this.HandleOrdererCredential)}", workflowContext);
      ordererContext.LicenseCode = workflowContext.Engine.Options.CodeLicence;

      if (!this.DispatchWebLogin.IsNullOrWhiteSpace())
        ordererContext.Login = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchWebLogin.SafeTrim(), this.DataSource) : this.DispatchWebLogin.SafeTrim();
      else if (ordererContext.Login.IsNullOrWhiteSpace())
        ordererContext.Login = workflowContext.Engine.Options.IdentifiantParDefaut.SafeTrim();

      if (!this.DispatchWebPassword.IsNullOrWhiteSpace())
        ordererContext.Password = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchWebPassword.SafeTrim(), this.DataSource) : this.DispatchWebPassword.SafeTrim();
      else if (ordererContext.Password.IsNullOrWhiteSpace())
        ordererContext.Password = workflowContext.Engine.Options.MotDePasseParDefaut.SafeTrim();

      if (!this.DispatchOrdererConnectionToken.IsNullOrWhiteSpace())
        ordererContext.SessionToken = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchOrdererConnectionToken.SafeTrim(), this.DataSource) : this.DispatchOrdererConnectionToken.SafeTrim();
      else
        ordererContext.SessionToken = null;
    }

    /// <summary>
    /// Set by SetFlagsForStandardAuthentication; together with UseLegacyOrdererApi it selects the
    /// path in AuthenticateWebOrderer.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool UseLatestOrdererApi { get; set; }

    [XmlAttribute]
    public string DispatchOrdererConnectionToken { get; set; }

    /// <summary>
    /// Fills the user context's API credential from the Quai attributes, using the same precedence
    /// as HandleCredential; the licence code always comes from options.
    /// </summary>
    private void HandleUserCredential(WorkflowContext workflowContext, UserContext userContext)
    {
      if (workflowContext.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug($"{nameof(this.HandleUserCredential)}", workflowContext);
      userContext.LicenseCode = workflowContext.Engine.Options.CodeLicence;

      if (!this.DispatchQuaiLogin.IsNullOrWhiteSpace())
        userContext.ApiCredential.Login = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchQuaiLogin.SafeTrim(), this.DataSource) : this.DispatchQuaiLogin.SafeTrim();
      else if (userContext.ApiCredential.Login.IsNullOrWhiteSpace())
        userContext.ApiCredential.Login = workflowContext.Engine.Options.IdentifiantParDefaut.SafeTrim();

      if (!this.DispatchQuaiPassword.IsNullOrWhiteSpace())
        userContext.ApiCredential.Password = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchQuaiPassword.SafeTrim(), this.DataSource) : this.DispatchQuaiPassword.SafeTrim();
      else if (userContext.ApiCredential.Password.IsNullOrWhiteSpace())
        userContext.ApiCredential.Password = workflowContext.Engine.Options.MotDePasseParDefaut.SafeTrim();

      if (!this.DispatchQuaiConnectionToken.IsNullOrWhiteSpace())
        userContext.ApiCredential.SessionToken = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchQuaiConnectionToken.SafeTrim(), this.DataSource) : this.DispatchQuaiConnectionToken.SafeTrim();
      else
        userContext.ApiCredential.SessionToken = null;
    }

    [XmlAttribute]
    public string DispatchQuaiLicense { get; set; }

    [XmlAttribute]
    public string DispatchQuaiLogin { get; set; }

    [XmlAttribute]
    public string DispatchQuaiPassword { get; set; }

    [XmlAttribute]
    public string DispatchQuaiConnectionToken { get; set; }

    /// <summary>
    /// Same precedence as HandleUserCredential, but it reads the DispatchUser attributes and writes
    /// to the context's top-level Login, Password and SessionToken.
    /// </summary>
    private void HandleUserWebCredential(WorkflowContext workflowContext, UserContext dispatchContext)
    {
      if (workflowContext.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug($"{nameof(this.HandleUserCredential)}", workflowContext);
      dispatchContext.LicenseCode = workflowContext.Engine.Options.CodeLicence;

      if (!this.DispatchUserLogin.IsNullOrWhiteSpace())
        dispatchContext.Login = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchUserLogin.SafeTrim(), this.DataSource) : this.DispatchUserLogin.SafeTrim();
      else if (dispatchContext.Login.IsNullOrWhiteSpace())
        dispatchContext.Login = workflowContext.Engine.Options.IdentifiantParDefaut.SafeTrim();

      if (!this.DispatchUserPassword.IsNullOrWhiteSpace())
        dispatchContext.Password = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchUserPassword.SafeTrim(), this.DataSource) : this.DispatchUserPassword.SafeTrim();
      else if (dispatchContext.Password.IsNullOrWhiteSpace())
        dispatchContext.Password = workflowContext.Engine.Options.MotDePasseParDefaut.SafeTrim();

      if (!this.DispatchUserConnectionToken.IsNullOrWhiteSpace())
        dispatchContext.SessionToken = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchUserConnectionToken.SafeTrim(), this.DataSource) : this.DispatchUserConnectionToken.SafeTrim();
      else
        dispatchContext.SessionToken = null;
    }

    [XmlAttribute]
    public string DispatchUserLogin { get; set; }

    [XmlAttribute]
    public string DispatchUserPassword { get; set; }

    [XmlAttribute]
    public string DispatchUserConnectionToken { get; set; }

    /// <summary>
    /// Uses a new instance, so every other setting keeps its constructor or property default, such
    /// as ShowErrorDialog and UseLegacyOrdererApi being true.
    /// </summary>
    internal static IWorkflowResponse RunAnonymousAuthentication(WorkflowContext workflowContext, bool waitWithAutoscren)
    {
      return new Authenticate { AllowDispatchWebAnonymousConnection = true, AutoWaitScreen = waitWithAutoscren }.Do(workflowContext);
    }

    /// <summary>
    /// Checks first that the API endpoint can be reached, with a warning popup, and returns that
    /// failure without trying to log in.
    /// </summary>
    private IWorkflowResponse AuthenticateAsOrderer(WorkflowContext workflowContext, bool option)
    {
      var warnCloudIsReach = ActionRealiserMap.ApiEndPointReachableWithWarningPopup(workflowContext, this.AutoWaitScreen);

      if (!warnCloudIsReach.Succeeded)
        return warnCloudIsReach;

      // The option argument is passed through as the third parameter of AuthenticateOrdererWeb.
      return this.AuthenticateOrdererWeb(workflowContext, true, option);
    }

    /// <summary>
    /// Licence order for the orderer API credential: DispatchWebLicense, then CodeLicence; if both
    /// are blank, the credential is left untouched.
    /// </summary>
    private void HandleLicenceInternal(WorkflowContext workflowContext, OrdererContext ordererContext)
    {
      if (!this.DispatchWebLicense.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.License = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchWebLicense.SafeTrim(), this.DataSource) : this.DispatchWebLicense.SafeTrim();
      else if (!workflowContext.Engine.Options.CodeLicence.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.License = workflowContext.Engine.Options.CodeLicence.SafeTrim();
    }

    /// <summary>
    /// Fills ordererContext.ApiCredential rather than the top-level fields that
    /// HandleOrdererCredential sets, and uses DispatchWebConnectionToken instead of
    /// DispatchOrdererConnectionToken.
    /// </summary>
    private void HandleOrdererWebCredential(WorkflowContext workflowContext, OrdererContext ordererContext)
    {
      if (workflowContext.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug($"{nameof(this.HandleOrdererWebCredential)}", workflowContext);
      this.HandleLicenceInternal(workflowContext, ordererContext);

      if (!this.DispatchWebLogin.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.Login = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchWebLogin.SafeTrim(), this.DataSource) : this.DispatchWebLogin.SafeTrim();
      else if (ordererContext.ApiCredential.Login.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.Login = workflowContext.Engine.Options.IdentifiantParDefaut.SafeTrim();

      if (!this.DispatchWebPassword.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.Password = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchWebPassword.SafeTrim(), this.DataSource) : this.DispatchWebPassword.SafeTrim();
      else if (ordererContext.ApiCredential.Password.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.Password = workflowContext.Engine.Options.MotDePasseParDefaut.SafeTrim();

      // The connection token is reset to null when the attribute is blank.
      if (!this.DispatchWebConnectionToken.IsNullOrWhiteSpace())
        ordererContext.ApiCredential.ConnectionToken = this.ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, this.DispatchWebConnectionToken.SafeTrim(), this.DataSource) : this.DispatchWebConnectionToken.SafeTrim();
      else
        ordererContext.ApiCredential.ConnectionToken = null;
    }

    /// <summary>
    /// True by default through both the constructor and DefaultValue, so the legacy orderer path
    /// runs unless it is turned off.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(true)]
    public bool UseLegacyOrdererApi { get; set; }

    [XmlAttribute]
    public string DispatchWebLicense { get; set; }

    [XmlAttribute]
    public string DispatchWebLogin { get; set; }

    [XmlAttribute]
    public string DispatchWebPassword { get; set; }

    [XmlAttribute]
    public string DispatchWebConnectionToken { get; set; }

    /// <summary>
    /// Set by RunAnonymousAuthentication on the instance it creates.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool AllowDispatchWebAnonymousConnection { get; set; }

    #endregion
  }
}
