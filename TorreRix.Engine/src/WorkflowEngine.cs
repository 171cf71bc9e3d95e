namespace TorreRix.Engine
{
	using Actions;
	using Core;
	using Core.ExtensionMethods;
	using Core.Interfaces;
	using Controllers;
	using Forms;
	using Interfaces;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Serialization;
	using SessionPreservation;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Xml.Serialization;
	using Tools;

	/// <summary>
	/// Represents the workflow engine.
	/// </summary>
	/// <remarks>
	/// 
	/// <para>To create your application that handles workflows, you have to:
	/// 
	/// </para>
	/// <list type="bullet">
	/// <item>
	///   <para>Create your <see cref="WorkflowEngine"/> object.</para>
	/// </item>
	/// <item>
	///   <para>Assign the object of type <see cref="Workflow"/> to the <see cref="Workflow"/> property.</para>
	/// </item>
	/// <item>
	///   <para>Call <see cref="Compile()"/> method. If the response tells that a workflow update has been made, you need to call again <see cref="Compile()"/>.</para>
	/// </item>
	/// <item>
	///   <para>Call <see cref="Run"/> to start the engine.</para>
	/// </item>
	/// </list> 
	/// 
	/// </remarks>
	public sealed partial class WorkflowEngine : IDisposable
	{
		#region Methods

		public const string AssemblyName = "TorreRix.Engine";

		private static readonly FlowDictionary<CredentialTypeEnum, LoginHandler> _handlers = new FlowDictionary<CredentialTypeEnum, LoginHandler>
		{
			{ CredentialTypeEnum.Chauffeur, new LoginHandler(ApiCachePreloader.PreloadDispatchMobileCache)},
			{ CredentialTypeEnum.Exploitant, new LoginHandler(ApiCachePreloader.PreloadDispatchUserCache)},
			{ CredentialTypeEnum.DonneurOrdre, new LoginHandler(ApiCachePreloader.PreloadDispatchOrdererCache)}
		};

		/// <summary>
		/// The default authentification form name.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static readonly string StandardAuthentification = StreamStateHolder.GetString(-2038066105);

		/// <summary>
		/// The application name.
		/// </summary>
		public static readonly string ApplicationName = StreamStateHolder.GetString(-2038066079);

		/// <summary>
		/// The engine version.
		/// </summary>
		public static readonly string Version = StreamStateHolder.GetString(-2038066170);

		/// <summary>
		/// Creates a new <see cref="WorkflowEngine"/> object.
		/// </summary>
		public WorkflowEngine()
		{
			Initialize();
		}

		/// <summary>
		/// Initializes the engine services.
		/// </summary>
		private void Initialize()
		{
			if (Guid == null)
			{
				Guid = PatternMatcher.CreateIdentifier();
			}
			Extension.DoNothing(GetDispatchService());
			Extension.DoNothing(SessionVariables);
			Extension.DoNothing(GetLocalizationService());
			DrarenoStoreEnabled = true;
			EmbeddedLocalization.Initialize();
			GetLocalizationService().Load();
		}

		/// <summary>
		/// Sets the workflow definition and applies it to every screen.
		/// </summary>
		internal void SetWorkflow(Workflow workflow)
		{
			var holder = new WorkflowHolder();
			holder.workflow = workflow;
			if (holder.workflow == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2038066119));
			}
			Workflow = holder.workflow;
			ScreenController.ForEachScreen(new WorkflowScreenController.ScreenAction(holder.ApplyWorkflow));
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clears the commun session cache.
		/// </summary>
		public static void ClearCommonSessionCache()
		{
			TorreRix.Engine.Workflow.ClearCache();
		}

		/// <summary>
		/// Forces the workflow update.
		/// </summary>
		public static IWorkflowResponse ForceWorkflowUpdate(WorkflowContext workflowContext)
		{
			var req = new DelegateStore.FlaggedWorkflowContext(workflowContext);
			req.SetCheckForUpdates(true);
			req.SetWorkflowUpdateDisabled(false);
			req.SetIsRefresh(false);
			return DelegateStore.Send(req);
		}

		#endregion

		/// <summary>
		/// Checks the store for workflow and application updates.
		/// </summary>
		private CompileResponse CheckForUpdates(bool shouldDefaultWorkflowBeChecked, bool isRefresh, WorkflowContext workflowContext)
		{
			// Store updates are always considered off the ASP.NET Core platform; on it, only when
			// the update mode is the store or both modes.
			var storeUpdates = !PlatformSpecificTools.IsAspNetCore
				|| Extension.Any(workflowContext.Engine.Options.ApplicationStore.ModeMAJ, UpdateModeEnum.DrarenoStore, UpdateModeEnum.Tous);
			// A plain check is requested when store updates are off, or when the wallet is used
			// with an account that differs from the default one.
			var checkUpdates = !storeUpdates || WorkflowWalletManager.UseWallet && !WorkflowWalletManager.IsOptionsAccountDefault(Options);
			var updatesDisabled = workflowContext.Engine.Options.ApplicationStore.DesactiverMiseAJourDesFlux;
			// Both conditions must hold to skip the request: a plain check with workflow updates
			// disabled sends nothing and reports no update.
			if (checkUpdates && updatesDisabled)
			{
				return null;
			}

			var req = new DelegateStore.FlaggedWorkflowContext(workflowContext);
			req.SetCheckForUpdates(checkUpdates);
			req.SetWorkflowUpdateDisabled(updatesDisabled);
			req.SetIsRefresh(isRefresh);
			req.SetIncludeApplication(true);
			var resp = DelegateStore.Send(req);

			// The GPS pause flag is cleared once the store request returns, whatever its outcome.
			GpsPaused = false;

			// Network and user errors are expected during an update check, so only other failures
			// are logged. A failed response never reports an update, because the else branch is
			// not reached.
			if (!resp.Succeeded && !resp.IsNetworkError && !resp.IsUserError)
			{
				resp.LogAsError(workflowContext);
			}
			else if (storeUpdates && !shouldDefaultWorkflowBeChecked && resp.Data != null && resp.Data.HasUpdate())
			{
				var response = new CompileResponse();
				response.SetWorkflowUpdated(resp.Data.IsWorkflowUpdated());
				response.SetApplicationUpdated(resp.Data.IsApplicationUpdated());
				return response;
			}

			// Null means nothing to report; the caller then goes on to return an empty response.
			return null;
		}

		/// <summary>
		/// Compiles the workflow and checks for updates.
		/// </summary>
		internal CompileResponse RunCompileCycle(bool shouldDefaultWorkflowBeChecked, bool isRefresh)
		{
			if (this.Options.HardwareAndSystem.UseHttpWebRequest)
			{
				WorkflowConfiguration.SetUseHttpWebRequest(true);
			}

			// The default screen is reset and emptied before compiling, so no control from an
			// earlier compile survives.
			ScreenController.ResetToDefault();
			var screen = ScreenController.DefaultScreen;
			screen.Controls.Clear();

			// The regular form's name is saved before compiling, so the form can be found again by
			// name afterwards.
			if (screen.RegularForm != null)
			{
				screen.RegularFormName = screen.RegularForm.Name;
			}

			var workflowContext = Extension.CreateWorkflowContext(this, true, ScreenController.CurrentScreenId);

			// The converters must be set before compiling, because the compile step may already
			// serialize dates with the engine's JSON settings.
			InitializeDateTimeConverters(workflowContext);

			var lm = new WorkflowScreenPresenter(screen, this.Workflow);
			lm.Initialize(workflowContext);
			var r = lm.Compile(workflowContext);
			// A failed compile is only logged. The cycle goes on and still checks for updates.
			if (!r.Succeeded)
			{
				r.LogAsError(workflowContext);
			}

			// The slowdown finder forces tag timing on. It also sets a 100 ms floor when the
			// configured minimum is zero or negative, so a zero value does not report every
			// evaluation.
			if (this.Options.Diagnostic.HardcoreSlowdownFinder)
			{
				this.Options.Diagnostic.MeasureTagEvaluationElsapsedTime = true;
				if (this.Options.Diagnostic.MeasureTagEvaluationMinTime <= 0)
				{
					this.Options.Diagnostic.MeasureTagEvaluationMinTime = 100L;
				}
			}

			// Update checks run only off the ASP.NET Core platform. An update found there is
			// returned before the empty default response.
			if (!PlatformSpecificTools.IsAspNetCore)
			{
				var resp = CheckForUpdates(shouldDefaultWorkflowBeChecked, isRefresh, workflowContext);

				// The tag replacer is dropped after every compile, so the next replacement
				// rebuilds it from the current options and API destinations.
				TagReplacer = null;

				if (resp != null)
					return resp;
			}

			TagReplacer = null;

			return new CompileResponse();
		}

		/// <summary>
		/// Compiles your application. This operation may take time according to the network access state of the device (update workflow, check for update, etc...).
		/// </summary>
		/// <returns>The compilation response telling whether the workflow or the application has been updated. In that case you have to call <see cref="Compile()"/> again to take it in consideration.</returns>
		public CompileResponse Compile()
		{
			// Compile needs a workflow; set one first through the Workflow property.
			if (Workflow == null)
			{
				throw new InvalidOperationException(StreamStateHolder.GetString(-2038066126));
			}

			// A positive revision id marks an already loaded workflow, so the check runs as a
			// refresh. A revision of zero or less runs as a first load.
			return RunCompileCycle(false, Workflow.IdRevision > 0);
		}

		/// <summary>
		/// Initializes the Dispatch server and client date/time converters.
		/// </summary>
		private void InitializeDateTimeConverters(WorkflowContext workflowContext)
		{
			// With conversion disabled, neither the server converter nor the client converter is
			// installed. The JSON settings stay the shared defaults.
			if (workflowContext.Engine.Options.CultureAndTimeZone.DesactiverConversionDateDispatchVersLocale)
			{
				return;
			}
			var serverTimeZone = workflowContext.Engine.Options.CultureAndTimeZone.FuseauHoraireServeurDispatch;
			// A blank server time zone falls back to the default Dispatch server zone name.
			if (string.IsNullOrWhiteSpace(serverTimeZone))
			{
				serverTimeZone = WorkflowDefinition.WorkflowOptions.CultureAndTimeZoneOptions.DefaultDispatchServerTimeZoneName;
			}
			try
			{
				var converter = DateTimeConverterCache.GetConverter(serverTimeZone);
				if (converter != null)
				{
					LoggingTools.LogDebug(string.Format(StreamStateHolder.GetString(-2038065682), serverTimeZone), workflowContext);
					workflowContext.Engine.DispatchTimeZoneConverter = converter;
					// The engine gets its own settings object before the converter is added.
					// Adding it to the shared defaults from GetDefaultJsonSettings would change
					// every engine. Each compile starts again from fresh settings, so converters
					// do not pile up across compiles.
					_settings = CreateJsonSettings();
					_settings.Converters.Add(converter);
				}
			}
			catch (Exception e)
			{
				LoggingTools.LogError(StreamStateHolder.GetString(-2038065784), e, true, workflowContext);
			}
			// The client converter is optional. It is looked up only when the platform reports a
			// non-blank zone name, and it is not added to the JSON settings.
			var clientTimeZone = PlatformSpecific.GetClientTimeZoneName(workflowContext);
			if (!string.IsNullOrWhiteSpace(clientTimeZone))
			{
				try
				{
					var converter = DateTimeConverterCache.GetConverter(clientTimeZone);
					if (converter != null)
					{
						LoggingTools.LogDebug(string.Format(StreamStateHolder.GetString(-2038065838), clientTimeZone), workflowContext);
						workflowContext.Engine.ClientTimeZoneConverter = converter;
					}
				}
				catch (Exception e)
				{
					LoggingTools.LogError(StreamStateHolder.GetString(-2038065784), e, true, workflowContext);
				}
			}
		}

		/// <summary>
		/// Updates the geolocation environment status of the current device.
		/// </summary>
		internal void UpdateGeolocation()
		{
			try
			{
				// Tracking status is only recorded when GPS usage tracing is enabled and a device
				// context exists.
				if (this.Options == null || !this.Options.DispatchGeoloc.TracerUtilisationDuGps || CurrentDeviceContext == null)
				{
					return;
				}
				CurrentDeviceContext.GeoLocationStatus.SetApplicationRunningState(true);
				CurrentDeviceContext.GeoLocationStatus.SetGpsOptionState(this.Options.DispatchGeoloc.ActiverGPS);
				CurrentDeviceContext.GeoLocationStatus.SetUserLoggedState(GetLocalizationService().IsUserLogged());
				// Privacy mode is the inverse of tracking being allowed.
				CurrentDeviceContext.GeoLocationStatus.SetPrivacyModeState(!GetLocalizationService().IsTrackingAllowed());
			}
			catch (InvalidOperationException e)
			{
				e.IgnoreThisException();
			}
		}

		/// <summary>
		/// Registers the screen handlers.
		/// </summary>
		internal void RegisterScreenControllers()
		{
			// The delegate is cached in a static field so that every call and every engine reuses
			// one instance.
			var handler = HandlerCache.screenRefreshHandler;
			if (handler == null)
			{
				handler = new WorkflowScreenController.ScreenAction(HandlerCache.Instance.RefreshScreen);
				HandlerCache.screenRefreshHandler = handler;
			}
			ScreenController.ForEachScreen(handler);
			// Forms are reset after the refresh pass has visited every screen.
			ScreenController.ForEachScreen(new WorkflowScreenController.ScreenAction(ResetScreenForms));
		}

		/// <summary>
		/// Initializes the engine with the platform and data base accesses.
		/// </summary>
		internal static IWorkflowResponse InitializeEngine<TWorkerType>(IPlatformSpecific platformSpecific, IDataBaseSpecific dataBase) where TWorkerType : WorkflowBackgroundWorker, new()
		{
			if (platformSpecific == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2038065812));
			}
			if (dataBase == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2038065823));
			}
			// The worker type is registered before anything else, so that Run can start a worker
			// of this type later.
			WorkerRegistry.RegisterWorkerType<TWorkerType>();
			SetPlatformSpecific(platformSpecific);
			// The platform must be set before this line, because the version code is read through
			// it.
			SetApplicationVersionCode(PlatformSpecific.GetApplicationVersionCode());
			SetDataBase(dataBase);
			SetConstructorId();
			SetProcessId(Process.GetCurrentProcess().Id);
			// The device context is loaded after the database is set. A failed load is logged
			// without a context, and the engine still starts with a new, empty device context.
			var resp = DataBase.LoadDeviceContext();
			if (!resp.Succeeded)
			{
				resp.LogAsError((IWorkflowContext)null);
			}
			if (resp.Data == null)
			{
				SetCurrentDeviceContext(new DeviceContext());
			}
			else
			{
				SetCurrentDeviceContext(resp.Data);
				// Blank relay shared access keys are filled with built-in values, so later code
				// can rely on them being non-blank.
				if (string.IsNullOrWhiteSpace(resp.Data.AzureRelayDispatchMobilePrimarySharedAccessKey))
				{
					resp.Data.AzureRelayDispatchMobilePrimarySharedAccessKey = StreamStateHolder.GetString(-2037983407);
				}
				if (string.IsNullOrWhiteSpace(resp.Data.AzureRelayDispatchMobileSecondarySharedAccessKey))
				{
					resp.Data.AzureRelayDispatchMobileSecondarySharedAccessKey = StreamStateHolder.GetString(-2037983390);
				}
			}
			// A missing status object is created. An existing one has its open periods closed, so
			// time from an earlier process is not counted as still running.
			if (CurrentDeviceContext.GeoLocationStatus == null)
			{
				CurrentDeviceContext.GeoLocationStatus = new GeoLocationEnvironmentStatus();
			}
			else
			{
				CurrentDeviceContext.GeoLocationStatus.CloseOpenPeriods();
			}
			// This method always reports success once the arguments are valid. Load failures are
			// only logged.
			return new WorkflowResponse { Succeeded = true };
		}

		/// <summary>
		/// Sets the GPS permission state.
		/// </summary>
		internal void SetGpsTracking(bool enabled)
		{
			// The GPS permission state is ignored unless tracing is on and a status object exists.
			if (this.Options == null || !this.Options.DispatchGeoloc.TracerUtilisationDuGps
				|| CurrentDeviceContext == null || CurrentDeviceContext.GeoLocationStatus == null)
			{
				return;
			}
			CurrentDeviceContext.GeoLocationStatus.SetGpsPermissionState(enabled);
		}

		/// <summary>
		/// Sets the GPS power saving state.
		/// </summary>
		internal void SetGpsSuspended(bool suspended)
		{
			if (this.Options == null || !this.Options.DispatchGeoloc.TracerUtilisationDuGps
				|| CurrentDeviceContext == null || CurrentDeviceContext.GeoLocationStatus == null)
			{
				return;
			}
			// The state is stored inverted: a suspended GPS is recorded as power saving being
			// false.
			CurrentDeviceContext.GeoLocationStatus.SetPowerSavingState(!suspended);
		}

		/// <summary>
		/// Sets the client constructor ID from the platform.
		/// </summary>
		internal static void SetConstructorId()
		{
			StoreConstructorId(PlatformSpecific.GetConstructorId());
		}

		/// <summary>
		/// Starts the engine.
		/// </summary>
		/// <returns>The run response.</returns>
		public RunEngineResponse Run()
		{
			if (this.Workflow == null)
			{
				throw new InvalidOperationException(StreamStateHolder.GetString(-2038065894));
			}
			if (DataBase == null)
			{
				throw new InvalidOperationException(StreamStateHolder.GetString(-2038065442));
			}
			if (PlatformSpecific == null)
			{
				throw new InvalidOperationException(StreamStateHolder.GetString(-2038065409));
			}
			if (this.Options == null)
			{
				throw new InvalidOperationException(StreamStateHolder.GetString(-2038065523));
			}
			// Run checks its preconditions in a fixed order: the workflow, the database, the
			// platform, then the options. The first one that is missing throws.
			var workflowContext = Extension.CreateWorkflowContext(this, true, ScreenController.CurrentScreenId);
			workflowContext.IsFirstWorkflowCall = true;
			// A worker is started only if none exists, so calling Run again does not start a
			// second worker.
			if (Worker == null)
			{
				WorkerRegistry.StartWorker(workflowContext);
			}
			// Handlers are registered before the API data is preloaded and before events are
			// initialized.
			RegisterScreenControllers();
			if (this.Options.Diagnostic.Debug)
			{
				LoggingTools.LogDebug(StreamStateHolder.GetString(-2038065482), workflowContext);
			}
			PreloadApiData(workflowContext);
			// A failed event setup is logged, but the engine still starts.
			var resp = PlatformSpecific.InitEvents(this.Workflow.Evenements, workflowContext);
			if (!resp.Succeeded)
			{
				resp.LogAsError(workflowContext);
			}
			// With environment swapping allowed, the forced orientation is not applied.
			if (!WorkflowWalletManager.AllowEnvironmentSwapping)
			{
				PlatformSpecific.ChangeDeviceOrientation(this.Options.ForcerOrientation);
			}
			if (this.Options.DispatchGeoloc.ActiverGPS)
			{
				new StartGeolocation().Do(workflowContext);
			}
			else if (WorkflowConfiguration.GeolocationVerboseMode)
			{
				LoggingTools.LogDebug(StreamStateHolder.GetString(-2038065571), workflowContext);
			}
			return CompleteRun(workflowContext);
		}

		/// <summary>
		/// Plans the automatic launch of the application.
		/// </summary>
		private void ScheduleAutoLaunch(WorkflowContext workflowContext)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(this.Options.PlannifierLancementAutomatique))
				{
					return;
				}
				// The value is expected as two parts split on ':', for example "7:30" gives 7 and
				// 30. Any other number of parts leaves the launch unplanned.
				var parts = StringExtensions.SplitStrings(this.Options.PlannifierLancementAutomatique, ':', true, false);
				if (!CollectionExtensions.SafeListCountEquals(parts, 2))
				{
					return;
				}
				PlatformSpecific.PlanAutoLaunch(ParsingTools.ParseInt32(parts[0], true, workflowContext), ParsingTools.ParseInt32(parts[1], true, workflowContext), workflowContext);
			}
			catch (Exception e)
			{
				LoggingTools.LogError(StreamStateHolder.GetString(-2038065550), e, true, workflowContext);
			}
		}

		/// <summary>
		/// Ends the engine start, restoring the saved state if allowed.
		/// </summary>
		private RunEngineResponse CompleteRun(WorkflowContext workflowContext)
		{
			if (this.Options.Diagnostic.Debug)
			{
				LoggingTools.LogDebug(StreamStateHolder.GetString(-2038065608), workflowContext);
			}
			// Standard authentication replaces the starting form with the built-in login form and
			// closes any modal form.
			if (this.Options.ActiverAuthentificationStandard)
			{
				workflowContext.Screen.RegularFormName = StandardAuthentification;
				workflowContext.Screen.ModalFormName = null;
			}
			// The first form is looked up before restoring, so it is the answer whenever no state
			// is restored.
			var response = new RunEngineResponse { IsStateRestored = false, FirstForm = GetFirstForm(workflowContext) };
			if (!this.Options.DesactiverLaRestaurationEtatAutomatique)
			{
				var restored = RestoreState(workflowContext);
				if (restored != null)
				{
					response = restored;
				}
			}
			// The engine is marked running only after the state restore has been tried.
			IsRunning = true;
			ScheduleAutoLaunch(workflowContext);
			if (workflowContext.Engine.TestingHook != null)
			{
				workflowContext.Engine.TestingHook.Start(GetTestScenario().CreateScenario());
			}
			return response;
		}

		/// <summary>
		/// Restores the saved state if it exists.
		/// </summary>
		private RunEngineResponse RestoreState(WorkflowContext workflowContext)
		{
			var stateResp = DataBase.LoadStateIfExists(this.Workflow.StateName, workflowContext);
			// An unhandled load failure is logged. Data may still be present, so the method goes
			// on to check it.
			if (!stateResp.Succeeded)
			{
				if (!stateResp.Handled)
				{
					stateResp.LogAsError(workflowContext);
				}
			}
			if (stateResp.Data == null)
			{
				return null;
			}
			// A saved state whose form cannot be opened is treated as no state, and the first form
			// is used.
			var formResp = State.OpenRegularForm(stateResp.Data, workflowContext);
			if (!formResp.Succeeded)
			{
				if (!formResp.IsUserError && !formResp.Handled)
				{
					formResp.LogAsError(workflowContext);
				}
			}
			else
			{
				return new RunEngineResponse { IsStateRestored = true, FirstForm = formResp.Data };
			}
			return null;
		}

		/// <summary>
		/// Preloads the address autocomplete component if a definition contains an address text box.
		/// </summary>
		private static void PreloadAutocomplete(WorkflowContext workflowContext)
		{
			// A copy of the definitions is walked, so changes made during the preload do not break
			// the loop. The preload runs at most once, for the first container holding an address
			// text box.
			foreach (var pair in workflowContext.Screen.GetDefinitions().SafeCopy())
			{
				var container = pair.Value as IGenericContainer;
				if (container == null || !GenericContainerExtensions.ContainsControlByType<Controls.AddressTextBoxAbstract>(container))
				{
					continue;
				}
				Controls.AddressTextBoxAbstract.PreloadAutocompleteComponent(workflowContext);
				return;
			}
		}

		/// <summary>
		/// Preloads the API data according to the credential type.
		/// </summary>
		internal void PreloadApiData(WorkflowContext workflowContext)
		{
			// This option turns off all API preloading, the autocomplete preload included.
			if (this.Options.DisableApiPreloadOptimization)
			{
				return;
			}
			if (this.Options.Diagnostic.Debug)
			{
				LoggingTools.LogDebug(StreamStateHolder.GetString(-2038065199), workflowContext);
			}
			PreloadAutocomplete(workflowContext);
			// Only the credential types present in the handler table have a cache to preload.
			// Other types skip this step.
			if (_handlers.ContainsKey(this.Options.TypeIdentifiantConnexion))
			{
				_handlers[this.Options.TypeIdentifiantConnexion].Invoke(workflowContext);
			}
		}

		/// <summary>
		/// Gets the function executed after authentication, creating it if needed.
		/// </summary>
		internal Function GetOrCreateAfterAuthFunction(WorkflowContext workflowContext)
		{
			if (this.Workflow == null)
			{
				throw new InvalidOperationException(StreamStateHolder.GetString(-2038065180));
			}
			// When the configured function is blank or not defined, a function with a fixed name
			// is created, registered and set as the workflow's choice. Later calls then find the
			// registered one.
			if (string.IsNullOrWhiteSpace(this.Workflow.OnAfterAuthentication)
				|| !workflowContext.Screen.GetDefinitions().ContainsKey(this.Workflow.OnAfterAuthentication))
			{
				var function = new Function();
				function.Name = StreamStateHolder.GetString(-2037977201);
				workflowContext.Screen.GetDefinitions().Set(StreamStateHolder.GetString(-2037977201), function);
				this.Workflow.OnAfterAuthentication = StreamStateHolder.GetString(-2037977201);
				return function;
			}
			// The cast throws if the name points to a definition that is not a Function.
			return (Function)workflowContext.Screen.GetDefinitions().Get(this.Workflow.OnAfterAuthentication);
		}

		#region Fields

		private Workflow _workflow;
		private WorkflowBackgroundWorker _worker;

		private static string _applicationVersionCode;
		private bool _drarenoStoreEnabled;
		private bool _isRunning;
		private bool _isGeolocated;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the workflow definition.
		/// </summary>
		public Workflow Workflow
		{
			get
			{
				return _workflow;
			}
			set
			{
				_workflow = value;
			}
		}

		/// <summary>
		/// Gets or sets the background worker.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public WorkflowBackgroundWorker Worker
		{
			get
			{
				return _worker;
			}
			internal set
			{
				_worker = value;
			}
		}

		/// <summary>
		/// Gets the application version code which is the application binary file version.
		/// </summary>
		public static string ApplicationVersionCode
		{
			get
			{
				return _applicationVersionCode;
			}
		}

		/// <summary>
		/// Sets the application version code which is the application binary file version.
		/// </summary>
		private static void SetApplicationVersionCode(string val)
		{
			_applicationVersionCode = val;
		}

		/// <summary>
		/// Determines if queries are sent to the store server. By default is true.
		/// </summary>
		public bool DrarenoStoreEnabled
		{
			get
			{
				return _drarenoStoreEnabled;
			}
			set
			{
				_drarenoStoreEnabled = value;
			}
		}

		/// <summary>
		/// Determines if the engine is running.
		/// </summary>
		/// <remarks>
		/// Should not be edited by your code! for internal use.
		/// </remarks>
		public bool IsRunning
		{
			get
			{
				return _isRunning;
			}
			set
			{
				_isRunning = value;
			}
		}

		/// <summary>
		/// Determines if you are connected within the embeded GPS system.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public bool IsGeolocated
		{
			get
			{
				return _isGeolocated;
			}
			internal set
			{
				_isGeolocated = value;
			}
		}

		#endregion

		#region Serialization / Deserialization

		private string _Guid;

		/// <summary>
		/// Gets a unique ID assigned to the engine.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public string Guid
		{
			get
			{
				return _Guid;
			}
			private set
			{
				_Guid = value;
			}
		}

		private DispatchDateTimeConverter _dispatchDateTimeConverter;
		/// <summary>
		/// Gets or sets the date/time Dispatch server converter.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal DispatchDateTimeConverter DispatchTimeZoneConverter
		{
			get
			{
				return _dispatchDateTimeConverter;
			}
			set
			{
				_dispatchDateTimeConverter = value;
			}
		}

		private DispatchDateTimeConverter _forcedClientDispatchDateTimeConverter;
		/// <summary>
		/// Gets or sets the date/time client converter.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal DispatchDateTimeConverter ClientTimeZoneConverter
		{
			get
			{
				return _forcedClientDispatchDateTimeConverter;
			}
			set
			{
				_forcedClientDispatchDateTimeConverter = value;
			}
		}

		private Execute _autologinExecuteAction;
		/// <summary>
		/// Gets or sets the action to execute after authentication.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal Execute AutoLoginAction
		{
			get
			{
				return _autologinExecuteAction;
			}
			set
			{
				_autologinExecuteAction = value;
			}
		}

		/// <summary>
		/// Executes the workflow action which is configured to be executed after authentication.
		/// </summary>
		/// <param name="workflowContext">The workflow context to work with.</param>
		/// <returns>The response.</returns>
		public IWorkflowResponse ExecAutoLoginActionAfterAuthentication(WorkflowContext workflowContext)
		{
			if (AutoLoginAction == null)
			{
				return new WorkflowResponse(true);
			}
			var resp = AutoLoginAction.Do(workflowContext);
			// The action is cleared only on success, so a failed auto-login action runs again on
			// the next call.
			if (resp.Succeeded)
			{
				AutoLoginAction = null;
			}
			else
			{
				resp.LogAsError(workflowContext);
			}
			return resp;
		}

		private string _currentScreenId;
		/// <summary>
		/// Gets the current screen ID.
		/// </summary>
		internal string GetCurrentScreenId()
		{
			return _currentScreenId;
		}

		/// <summary>
		/// Sets the current screen ID.
		/// </summary>
		internal void SetCurrentScreenId(string val)
		{
			_currentScreenId = val;
		}

		/// <summary>
		/// Gets the client constructor ID
		/// </summary>
		public static string ConstructorId { get; private set; }

		/// <summary>
		/// Sets the client constructor ID
		/// </summary>
		private static void StoreConstructorId(string val)
		{
			ConstructorId = val;
		}

		/// <summary>
		/// The current process ID.
		/// </summary>
		private static int _processId;

		/// <summary>
		/// Reading _processId.
		/// </summary>
		internal static int GetProcessId() { return _processId; }

		/// <summary>
		/// Writing _processId.
		/// </summary>
		private static void SetProcessId(int val) { _processId = val; }

		/// <summary>
		/// The engine assembly which is retrieved by reflection.
		/// </summary>
		private static Assembly _engineAssembly;

		/// <summary>
		/// Reading _engineAssembly.
		/// </summary>
		internal static Assembly LoadEngineAssembly()
		{
			// The assembly is loaded once and cached. Concurrent first calls may each load it; the
			// last one stored is kept.
			if (_engineAssembly == null)
			{
				var a = Assembly.Load(new System.Reflection.AssemblyName { Name = StreamStateHolder.GetString(-2037932340) });
				_engineAssembly = a;
			}
			return _engineAssembly;
		}

		/// <summary>
		/// The type names taken from the engine assembly.
		/// </summary>
		private static string[] _engineAssemblyTypes;

		/// <summary>
		/// Reading _engineAssemblyTypes.
		/// </summary>
		internal static string[] GetEngineAssemblyTypes()
		{
			// The type names are computed only when the assembly loads. If it does not load, null
			// is returned and the next call tries again.
			if (_engineAssemblyTypes == null && LoadEngineAssembly() != null)
			{
				_engineAssemblyTypes = AssemblyHolder.GetTypeNames(LoadEngineAssembly());
			}
			return _engineAssemblyTypes;
		}

		/// <summary>
		/// Gets the data base access.
		/// </summary>
		/// <remarks>
		/// CanBeNull.
		/// </remarks>
		public static IDataBaseSpecific DataBase { get; private set; }

		/// <summary>
		/// Sets the data base access.
		/// </summary>
		private static void SetDataBase(IDataBaseSpecific val)
		{
			DataBase = val;
		}

		/// <summary>
		/// Gets the platform specific access which is environement and framework dependent.
		/// </summary>
		/// <remarks>
		/// CanBeNull.
		/// </remarks>
		public static IPlatformSpecific PlatformSpecific { get; private set; }

		/// <summary>
		/// Sets the platform specific access which is environement and framework dependent.
		/// </summary>
		private static void SetPlatformSpecific(IPlatformSpecific val)
		{
			PlatformSpecific = val;
		}

		/// <summary>
		/// Gets the current device context.
		/// </summary>
		public static DeviceContext CurrentDeviceContext { get; private set; }

		/// <summary>
		/// Sets the current device context.
		/// </summary>
		private static void SetCurrentDeviceContext(DeviceContext val)
		{
			CurrentDeviceContext = val;
		}

		/// <summary>
		/// Sets the last login
		/// </summary>
		internal static void SaveLastLogin(WorkflowContext workflowContext, string lastLogin)
		{
			// Saving is skipped when disabled, and when the login has not changed, to avoid
			// needless database writes.
			if (WorkflowConfiguration.DisableLastLoginSaving)
			{
				return;
			}
			// CurrentDeviceContext must be set, which InitializeEngine does, or this throws.
			if (CurrentDeviceContext.LastLogin == lastLogin)
			{
				return;
			}
			CurrentDeviceContext.LastLogin = lastLogin;
			var lm = DataBase.SaveDeviceContext(CurrentDeviceContext);
			if (!lm.Succeeded)
			{
				lm.LogAsError(workflowContext);
			}
		}

		private static JsonSerializerSettings _defaultJsonSettings;

		/// <summary>
		/// Retrieves the JSON serializer settins for the engine.
		/// </summary>
		internal static JsonSerializerSettings GetDefaultJsonSettings()
		{
			var settings = _defaultJsonSettings;
			if (settings == null)
			{
				settings = CreateJsonSettings();
				_defaultJsonSettings = settings;
			}
			return settings;
		}

		/// <summary>
		/// Creates new JSON serializer settins for the engine.
		/// </summary>
		internal static JsonSerializerSettings CreateJsonSettings()
		{
			var settings = new JsonSerializerSettings();
			// These settings drop nulls, unknown members, $ metadata and reference loops, and
			// collections are replaced rather than merged on deserialization.
			settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;
			settings.Formatting = Formatting.None;
			settings.MetadataPropertyHandling = MetadataPropertyHandling.Ignore;
			settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			settings.MissingMemberHandling = MissingMemberHandling.Ignore;
			settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
			settings.NullValueHandling = NullValueHandling.Ignore;
			// Every deserialization error is routed to a handler that does nothing with it.
			settings.Error += HandleDeserializationError;
			return settings;
		}

		/// <summary>
		/// Handles deserialization errors and ignores all of them.
		/// </summary>
		private static void HandleDeserializationError(object sender, ErrorEventArgs errorArgs)
		{
			Extension.DoNothing(errorArgs);
		}

		private JsonSerializerSettings _settings;
		/// <summary>
		/// Gets the current JSON serializer settings.
		/// </summary>
		internal JsonSerializerSettings GetJsonSettings()
		{
			// The shared defaults are used until a compile installs settings that carry the server
			// converter.
			if (_settings == null)
			{
				_settings = GetDefaultJsonSettings();
			}
			return _settings;
		}

		#endregion

		/// <summary>
		/// Gets the <see cref="Workflow.FirstForm"/> of the <see cref="Workflow"/>.
		/// </summary>
		/// <param name="workflowContext">The context to work with.</param>
		/// <returns>The <see cref="Workflow.FirstForm"/> of the <see cref="Workflow"/>.</returns>
		[DebuggerHidden]
		public FormBaseAbstract GetFirstForm(WorkflowContext workflowContext)
		{
			return workflowContext.Screen.GetDefinitions().Get(Workflow.FirstForm) as FormBaseAbstract;
		}

		/// <summary>
		/// Gets the <see cref="Workflow.MenuForm"/> of the <see cref="Workflow"/>.
		/// </summary>
		/// <param name="workflowContext">The context to work with.</param>
		/// <returns>The <see cref="Workflow.MenuForm"/> of the <see cref="Workflow"/>.</returns>
		[DebuggerHidden]
		internal FormBaseAbstract GetMenuForm(WorkflowContext workflowContext)
		{
			return workflowContext.Screen.GetDefinitions().Get(Workflow.MenuForm) as FormBaseAbstract;
		}

		#region Properties

		/// <summary>
		/// Gets the display name which is <see cref="Workflow.Title"/>, or if empty the <see cref="Workflow.Nom"/> or <see cref="ApplicationName"/> if <see cref="Workflow"/> has not been set.
		/// </summary>
		public string DisplayName
		{
			[DebuggerHidden]
			get
			{
				if (Workflow == null)
				{
					return ApplicationName;
				}
				// The order is the title, then the name, then the application name; blank values
				// are skipped.
				var rv = !string.IsNullOrWhiteSpace(Workflow.Title) ?
					Workflow.Title : !string.IsNullOrWhiteSpace(Workflow.Nom) ?
						Workflow.Nom : ApplicationName;
				return rv;
			}
		}

		/// <summary>
		/// Gets the wallet name built from the <see cref="Workflow.Title"/>, the <see cref="Workflow.Nom"/> and the licence code.
		/// </summary>
		public string WalletName
		{
			[DebuggerHidden]
			get
			{
				if (Workflow == null)
				{
					return ApplicationName;
				}

				// Names holding the marker string are always formatted with the name and the
				// licence code, even when a title exists.
				if (Workflow.Nom.SafeContains(StreamStateHolder.GetString(-2038065272)))
				{
					var rv2 = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037964267), Workflow.Nom, Options.CodeLicence);
					return rv2;
				}

				// Without a title, the name, or the application name when the name is blank, is
				// combined with the licence code. Otherwise the title alone is returned.
				if (string.IsNullOrWhiteSpace(Workflow.Title))
				{
					return string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037964267), !string.IsNullOrWhiteSpace(Workflow.Nom) ? Workflow.Nom : ApplicationName, Options.CodeLicence);
				}
				return Workflow.Title;
			}
		}

		/// <summary>
		/// Determines if the current workflow is a Dispatch Mobile Suite workflow.
		/// </summary>
		public bool IsDispatchMobileSuite
		{
			get
			{
				if (Workflow == null)
				{
					return false;
				}
				var rv = Workflow.Nom.SafeContains(StreamStateHolder.GetString(-2038065272));
				return rv;
			}
		}

		/// <summary>
		/// Gets the options of the current <see cref="Workflow"/> or null if <see cref="Workflow"/> has not been set.
		/// </summary>
		[DebuggerHidden]
		public Options Options
		{
			// Options is null until a workflow is set. Callers such as Run check for that first,
			// but many members here dereference it without checking.
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get
			{
				if (Workflow == null)
				{
					return null;
				}
				var rv = Workflow.Options;
				return rv;
			}
		}

		/// <summary>
		/// Gets the theme of the <see cref="Workflow"/>. If the <see cref="Workflow"/> hasn't been defined or if the <see cref="WorkflowTheme"/> is null, a theme with default values is returned.
		/// </summary>
		[DebuggerHidden]
		public WorkflowTheme Theme
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get
			{
				if (Workflow == null)
				{
					// A new default theme is built on every such call; changes made to it are not
					// kept.
					return new WorkflowTheme();
				}
				var theme = Workflow.Theme;
				if (theme == null)
				{
					return new WorkflowTheme();
				}
				return theme;
			}
		}

		private PatternMatcher _testScenario = new PatternMatcher();
		/// <summary>
		/// Gets the test scenario.
		/// </summary>
		internal PatternMatcher GetTestScenario()
		{
			return _testScenario ?? (_testScenario = new PatternMatcher());
		}

		private bool _gpsPaused;
		/// <summary>
		/// Gets or sets a value indicating if the GPS is paused.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		[DebuggerHidden]
		internal bool GpsPaused
		{
			get
			{
				return _gpsPaused;
			}
			set
			{
				_gpsPaused = value;
			}
		}

		private SessionCacheContextStore _localizationService;
		/// <summary>
		/// Gets the session cache context store.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal SessionCacheContextStore GetLocalizationService()
		{
			// Created and registered with session preservation on first use only.
			// RegisterSingleton's return value is what the first call returns.
			return _localizationService ??
				SessionPreservationManager.RegisterSingleton(_localizationService = new SessionCacheContextStore());
		}

		/// <summary>
		/// Gets a list of objects which represents the engine tag specific objects.
		/// </summary>
		[DebuggerHidden]
		internal static List<IDictionary<string, FieldMapper.FieldResolver>> BuildApiPreloadList(WorkflowContext workflowContext)
		{
			// The message handlers are always included. The other tables are added by credential
			// type, or by the API destinations requested in the session.
			var eds = new List<IDictionary<string, FieldMapper.FieldResolver>>();
			var k = false;
			var j = false;
			var rapiDests = workflowContext.Engine.GetLocalizationService().GetRequestApiDestinations();
			if (workflowContext.Engine.Options.TypeIdentifiantConnexion == CredentialTypeEnum.DonneurOrdre
				|| rapiDests.SafeContainsAny(RequestApiDestinationEnum.DispatchOrderer)
				|| rapiDests.SafeContainsAny(RequestApiDestinationEnum.DispatchWeb))
			{
				eds.Add(RouteRegistry.RouteTable);
				eds.Add(OrdererHandlers.OrdererRegistry);
				j = true;
			}
			if (workflowContext.Engine.Options.TypeIdentifiantConnexion == CredentialTypeEnum.Chauffeur
				|| rapiDests.Contains(RequestApiDestinationEnum.DispatchMobile))
			{
				eds.Add(FieldRegistry.Accessors);
				k = true;
			}
			// The shared Dispatch route table is added once, when either the orderer group or the
			// mobile group applies.
			if (k || j)
			{
				eds.Add(DispatchRoutes.RouteTable);
			}
			if (workflowContext.Engine.Options.TypeIdentifiantConnexion == CredentialTypeEnum.Utilisateur
				|| rapiDests.Contains(RequestApiDestinationEnum.DispatchQuai))
			{
				eds.Add(FieldResolverRegistry.Resolvers);
			}
			if (workflowContext.Engine.Options.TypeIdentifiantConnexion == CredentialTypeEnum.Exploitant
				|| rapiDests.Contains(RequestApiDestinationEnum.DispatchUser))
			{
				eds.Add(ApiPermissionMap.apiPermissions);
			}
			return eds;
		}

		/// <summary>
		/// Replaces content tags and executes it.
		/// </summary>
		public static string ReplaceTags(string str, IWorkflowContext ctx)
		{
			var workflowContext = (WorkflowContext)ctx;
			return ReplaceTagsInternal(workflowContext, str, WorkflowStates.ResolveResponse(workflowContext.Sender, workflowContext));
		}

		/// <summary>
		/// Replaces content tags using the engine tag replacer.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static string ReplaceTagsInternal(IWorkflowContext ctx, string str, object sender)
		{
			var workflowContext = (WorkflowContext)ctx;
			// The replacer is built lazily from the current preload list. It is cleared on each
			// compile so that it is rebuilt.
			if (workflowContext.Engine.TagReplacer == null)
			{
				workflowContext.Engine.TagReplacer = new FieldMapper(BuildApiPreloadList(workflowContext));
			}
			return workflowContext.Engine.TagReplacer.EvalExecContent(workflowContext, str, sender, false);
		}

		#endregion

		#region Routing

		/// <summary>
		/// Resumes a specific user process by its ID which is in falling routing mode.
		/// </summary>
		/// <param name="screenId">The process ID to resume.</param>
		/// <returns>The state change result.</returns>
		public WorkflowStateChangeResult ResumeUserProcess(string screenId)
		{
			var se = ScreenController.Get(screenId).GetActiveWorker();
			if (se != null)
			{
				return ResumeStream(se);
			}
			return new WorkflowStateChangeResult(Extension.CreateWorkflowContext(this, true, screenId));
		}

		/// <summary>
		/// Executes a holded stream.
		/// </summary>
		/// <param name="state">The holded stream.</param>
		/// <returns>If succeeded, a result with a new execution context else a result with null.</returns>
		private static WorkflowStateChangeResult ResumeStream(FlowControlState state)
		{
			var closure = new ResumeClosure();
			closure.state = state;
			// The state is unlocked and cloned before continuing. If continuing throws, the
			// clone's pending changes are cleared before the exception is rethrown.
			closure.context = closure.state.UnlockAndClone();
			try
			{
				// A refused continuation returns a result with a null context.
				if (!closure.context.Screen.ActiveRunner.TryContinue(new Action(closure.Continue)))
				{
					return new WorkflowStateChangeResult(null);
				}
			}
			catch (Exception)
			{
				if (closure.context != null)
				{
					closure.context.SetHasPendingChanges(false);
				}
				throw;
			}
			return new WorkflowStateChangeResult(closure.context);
		}

		#endregion

		/// <summary>
		/// Hides the menu form.
		/// </summary>
		/// <param name="workflowContext">The workflow context to work with.</param>
		/// <returns>The response.</returns>
		public IWorkflowResponse ExitHiddenMenu(WorkflowContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2038065236));
			}

			// With environment swapping allowed, leaving the menu always goes back to the standard
			// authentication state.
			if (WorkflowWalletManager.AllowEnvironmentSwapping)
			{
				var resp4 = PlatformSpecific.SwitchToStandardAuthState(workflowContext);
				return resp4;
			}

			if (workflowContext.Screen.FormName == StandardAuthentification)
			{
				// On the login form with standard authentication off, the workflow's first form is
				// run instead.
				if (!workflowContext.Engine.Options.ActiverAuthentificationStandard)
				{
					return Exec(workflowContext.Engine.Workflow.FirstForm, workflowContext);
				}
				return PlatformSpecific.SwitchToStandardAuthState(workflowContext);
			}
			// Any other screen shows its current form again, using a fresh context for that
			// screen.
			var clonedContext = Extension.CreateWorkflowContext(this, true, workflowContext.GetScreenCode());
			return WorkflowStates.ShowCurrentForm(clonedContext);
		}

		/// <summary>
		/// Reloads the current displayed form.
		/// </summary>
		/// <returns>The response.</returns>
		public IWorkflowResponse ReloadCurrentForm()
		{
			return WorkflowStates.ShowCurrentForm(Extension.CreateWorkflowContext(this, true, ScreenController.CurrentScreenId));
		}

		/// <summary>
		/// Runs a form.
		/// </summary>
		/// <param name="formName">The form name to run.</param>
		/// <returns>The response.</returns>
		internal IWorkflowResponse RunForm(string formName)
		{
			var ctx = Extension.CreateWorkflowContext(this, true, ScreenController.CurrentScreenId);

			var ext = Exec(formName, ctx, null);
			if (!ext.Succeeded)
			{
				// Errors from the user, cancellations and errors already handled are returned as
				// they are. Only other failures are logged and shown in an error dialog.
				if (!ext.IsUserError && !ext.CanceledByUser && !ext.Handled)
				{
					ext.LogAsError(ctx);
					return ShowDialog.ShowErrorDialog(ctx, ext.GetErrorMessage(ctx));
				}
			}

			return ext;
		}

		/// <summary>
		/// Executes an action.
		/// </summary>
		/// <param name="action">The action to execute.</param>
		/// <param name="workflowContext">The context to work with.</param>
		/// <returns>The response.</returns>
		public static IWorkflowResponse Exec(string action, WorkflowContext workflowContext)
		{
			return Exec(action, workflowContext, null);
		}

		/// <summary>
		/// Executes an action.
		/// </summary>
		/// <param name="action">The action to execute.</param>
		/// <param name="workflowContext">The context to work with.</param>
		/// <param name="initialDataSource">The data source to sent to action executer.</param>
		/// <returns>The response.</returns>
		public static IWorkflowResponse Exec(string action, WorkflowContext workflowContext, object initialDataSource)
		{
			// The variable bag is restored afterwards, even on an exception, so the action cannot
			// leave its variables in the caller's context.
			var variableBag = workflowContext.GetVariableBag();
			try
			{
				var labelState = new WorkflowStates.LabelState(workflowContext.GetVariableBag());
				labelState.SetInitialDataSource(initialDataSource);
				return WorkflowStates.ResolveResponse(action, workflowContext, labelState);
			}
			finally
			{
				workflowContext.SetVariableBag(variableBag);
			}
		}

		/// <summary>
		/// Swiches to a standard authentification state.
		/// </summary>
		internal IWorkflowResponse SwitchToStandardAuth(WorkflowContext workflowContext)
		{
			return SwitchState(workflowContext, new StateChangeHandler(PlatformSpecific.SwitchToStandardAuthState));
		}

		/// <summary>
		/// Swiches to the account management state.
		/// </summary>
		internal IWorkflowResponse SwitchToAccountManagement(WorkflowContext workflowContext)
		{
			return SwitchState(workflowContext, new StateChangeHandler(PlatformSpecific.SwitchToAccountManagement));
		}

		/// <summary>
		/// Swiches to another state, restoring the forms if it fails.
		/// </summary>
		private IWorkflowResponse SwitchState(WorkflowContext workflowContext, StateChangeHandler sw)
		{
			// Both forms are saved before the switch and put back if it fails, so a failed switch
			// leaves the screen as it was.
			var rieF = workflowContext.Screen.RegularForm;
			var rimF = workflowContext.Screen.ModalForm;
			var resp = sw(workflowContext);
			if (!resp.Succeeded)
			{
				workflowContext.Screen.ModalForm = rimF;
				workflowContext.Screen.RegularForm = rieF;
				return resp;
			}

			var handler = HandlerCache.screenRestoreHandler;
			if (handler == null)
			{
				handler = new WorkflowScreenController.ScreenAction(HandlerCache.Instance.RestoreScreen);
				HandlerCache.screenRestoreHandler = handler;
			}
			workflowContext.Engine.ScreenController.ForEachScreen(handler);

			// On success, every screen is restored and the next run is marked to reinitialize.
			workflowContext.GetRunOptions().SetReinitialize(true);

			return resp;
		}

		/// <summary>
		/// Displays the Hidden Menu.
		/// </summary>
		/// <param name="workflowContext">The context to work with.</param>
		/// <returns>The response.</returns>
		public IWorkflowResponse OpenHiddenMenu(WorkflowContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2038065247));
			}

			// The password is asked for only when the wallet is not in use; with the wallet, the
			// menu opens at once.
			if (!WorkflowWalletManager.UseWallet)
			{
				var resp4 = AskForMenuPassword(workflowContext);
				if (!resp4.Succeeded)
				{
					return resp4;
				}
			}

			((IPlatformSpecificLogger)PlatformSpecific).LogWarn(workflowContext, StreamStateHolder.GetString(-2038065318));

			var rieF = workflowContext.Screen.RegularForm;
			var rimF = workflowContext.Screen.ModalForm;

			// The regular form is cleared before the switch. It is put back, with the modal form,
			// if the switch fails.
			workflowContext.Screen.RegularForm = null;

			WorkflowConfiguration.ApplyPlatformOptions(PlatformSpecific);

			var resp = PlatformSpecific.SwitchToHiddenMenu(workflowContext);
			if (!resp.Succeeded)
			{
				workflowContext.Screen.ModalForm = rimF;
				workflowContext.Screen.RegularForm = rieF;
				return resp;
			}

			// Workers and tracking are cleared only after a successful switch.
			workflowContext.Screen.ClearWorkers();
			workflowContext.Screen.Tracker.Reset();
			workflowContext.GetRunOptions().SetReinitialize(true);

			return resp;
		}

		/// <summary>
		/// Edits specified account.
		/// </summary>
		public IWorkflowResponse OpenEditAccount()
		{
			// With the wallet in use, editing an account needs the menu password. Otherwise it
			// always succeeds.
			if (WorkflowWalletManager.UseWallet)
			{
				return AskForMenuPassword(Extension.CreateWorkflowContext(this));
			}
			var rv = new WorkflowResponse(true);
			return rv;
		}

		/// <summary>
		/// Asks for the menu password.
		/// </summary>
		/// <returns>The response.</returns>
		public IWorkflowResponse AskForMenuPassword(WorkflowContext workflowContext)
		{
			// A blank menu password means no prompt and an immediate success.
			if (string.IsNullOrWhiteSpace(Options.MotDePasseMenuCache))
			{
				return new WorkflowResponse { Succeeded = true };
			}
			// The prompt repeats until the entry matches, the user cancels, or a dialog asks for
			// its response to be returned.
			while (true)
			{
				var aat = PlatformSpecific.ModalInputBox(EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038065293), workflowContext), DisplayName, false, workflowContext);
				if (aat.ReturnThisResponseToCaller)
				{
					return aat;
				}
				if (aat.CanceledByUser)
				{
					return new WorkflowResponse(aat) { Succeeded = false };
				}
				if (aat.Data == Options.MotDePasseMenuCache)
				{
					break;
				}
				// An empty entry and a wrong entry get different error messages.
				var aau = ShowDialog.ShowErrorMessage(workflowContext, EmbeddedLocalization.GetTranslation(string.IsNullOrWhiteSpace(aat.Data) ? StreamStateHolder.GetString(-2037943771) : StreamStateHolder.GetString(-2038065351), workflowContext));
				if (aau.ReturnThisResponseToCaller)
				{
					return aau;
				}
			}
			var workflowResponse = new WorkflowResponse();
			workflowResponse.Succeeded = true;
			return workflowResponse;
		}

		private LogSender _cacheService = new LogSender();
		/// <summary>
		/// Gets the cache service.
		/// </summary>
		internal LogSender GetCacheService()
		{
			return _cacheService ?? (_cacheService = new LogSender());
		}

		#region Properties

		private WorkflowScreenController _screenController;
		/// <summary>
		/// Gets the <see cref="WorkflowScreenController"/> associated with the current instance.
		/// </summary>
		/// <remarks>For internal use of platform specific code.</remarks>
		public WorkflowScreenController ScreenController
		{
			get
			{
				// Created with this engine on first use and registered for session preservation.
				return _screenController ?? SessionPreservationManager.RegisterSingleton(_screenController = new WorkflowScreenController(this));
			}
		}

		private SessionPreservationManager _sessionPreservationManager;
		/// <summary>
		/// Gets the <see cref="SessionPreservationManager"/> associated with the current instance.
		/// </summary>
		/// <remarks>For internal use of platform specific code.</remarks>
		public SessionPreservationManager SessionPreservationManager
		{
			get
			{
				return _sessionPreservationManager ?? (_sessionPreservationManager = new SessionPreservation.SessionPreservationManager(this));
			}
		}

		private FieldMapper _tagReplacer;
		/// <summary>
		/// Gets the tag replacement handler.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal FieldMapper TagReplacer
		{
			get
			{
				return _tagReplacer;
			}
			set
			{
				_tagReplacer = value;
			}
		}

		private ITestingHook _testingHook;
		/// <summary>
		/// Gets or sets a testing hook.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public ITestingHook TestingHook
		{
			get
			{
				return _testingHook;
			}
			set
			{
				_testingHook = value;
			}
		}

		private FlowDictionary<string, int> _sessionVariables;
		/// <summary>
		/// Gets a dictionary containing session variables.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal FlowDictionary<string, int> SessionVariables
		{
			get
			{
				// The dictionary is created thread-safe, because it may be shared between threads.
				return _sessionVariables ??
					(_sessionVariables = new FlowDictionary<string, int>
					{
						IsThreadSafe = true
					});
			}
		}

		private FlowList<ProcessAction> _processActions;
		/// <summary>
		/// Gets the last process action list.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal FlowList<ProcessAction> ProcessActions
		{
			get
			{
				return _processActions;
			}
			set
			{
				_processActions = value;
			}
		}

		private DispatchService _dispatchService;
		/// <summary>
		/// Gets the dispatch service.
		/// </summary>
		internal DispatchService GetDispatchService()
		{
			return _dispatchService ??
				SessionPreservationManager.RegisterSingleton(_dispatchService = new DispatchService());
		}

		/// <summary>
		/// For internale use only: to ensure a unique execution for a specific engine.
		/// </summary>
		/// <remarks>
		/// Do not serialize.
		/// </remarks>
		[XmlIgnore]
		[JsonIgnore]
		private int _recursiveTicks;

		/// <summary>
		/// Determines if current engine is in use.
		/// </summary>
		internal bool IsBusy()
		{
			// This is true only while the flag is held; it is read without a lock, so it is only a
			// snapshot.
			return _recursiveTicks == 1;
		}

		/// <summary>
		/// Enters the engine uniqueness (exclusive lock).
		/// </summary>
		/// <returns>True if succeeded, else false.</returns>
		internal bool TryAcquireBusy()
		{
			// This is an atomic 0-to-1 switch: only one caller gets true until ReleaseBusy sets it
			// back to 0.
			return Interlocked.CompareExchange(ref _recursiveTicks, 1, 0) == 0;
		}

		/// <summary>
		/// Releases the engine.
		/// </summary>
		internal void ReleaseBusy()
		{
			Interlocked.Exchange(ref _recursiveTicks, 0);
		}

		/// <summary>
		/// Clears some data before the objects are collected.
		/// </summary>
		private void Destroy(bool disposing)
		{
			// There is no finalizer cleanup. Work runs only when disposing.
			if (!disposing)
			{
				return;
			}

			try
			{
				// Screens are closed before the workers are stopped, and the dispatch service
				// last. Any error is ignored, so Dispose never throws.
				var handler = HandlerCache.screenCloseHandler;
				if (handler == null)
				{
					handler = new WorkflowScreenController.ScreenAction(HandlerCache.Instance.CloseScreen);
					HandlerCache.screenCloseHandler = handler;
				}
				ScreenController.ForEachScreen(handler);

				var lwc = Extension.CreateWorkflowContext(this, true, (string)null);
				WorkerRegistry.StopWorkers(lwc);
				if (_dispatchService != null)
				{
					_dispatchService.Stop();
				}
			}
			catch (Exception e)
			{
				e.IgnoreThisException();
			}
		}
		#endregion

		/// <summary>
		/// Clears some data before the objects are collected.
		/// </summary>
		public void Dispose()
		{
			Destroy(true);
			GC.SuppressFinalize(this);
		}

		private void ResetScreenForms(string formName, WorkflowScreen screen)
		{
			CollectionExtensions.SafeForEach(screen.GetDefinitions().GetValueList(), new Action<INamed>(ResetForm));
		}

		private void ResetForm(INamed form)
		{
			var frm = form as FormBaseAbstract;
			// The first form keeps its context, so its data survives the reset. Every other form
			// reloads as if shown for the first time.
			if (frm == null || form.Name == Workflow.FirstForm)
			{
				return;
			}
			var ctx = frm.GetFormContext();
			if (ctx == null)
			{
				return;
			}
			ctx.DataSourceObject = null;
			ctx.FirstLoad = true;
			ctx.FirstDisplay = true;
			ctx.KeepBarcode = false;
		}

		[Serializable]
		private sealed partial class HandlerCache
		{
			public static WorkflowScreenController.ScreenAction screenRefreshHandler;
			public static WorkflowScreenController.ScreenAction screenRestoreHandler;
			public static Action<BackgroundWorker> backgroundWorkerHandler;
			public static WorkflowScreenController.ScreenAction screenCloseHandler;
			public static readonly HandlerCache Instance = new HandlerCache();
		}

		/// <summary>
		/// The response of a compilation.
		/// </summary>
		public sealed class CompileResponse
		{
			private bool _applicationUpdated;
			private bool _workflowUpdated;

			/// <summary>
			/// Determines if the application has been updated.
			/// </summary>
			public bool ApplicationUpdated
			{
				get
				{
					return _applicationUpdated;
				}
			}

			internal void SetApplicationUpdated(bool val)
			{
				_applicationUpdated = val;
			}

			/// <summary>
			/// Determines if the workflow has been updated.
			/// </summary>
			public bool WorkflowUpdated
			{
				get
				{
					return _workflowUpdated;
				}
			}

			internal void SetWorkflowUpdated(bool val)
			{
				_workflowUpdated = val;
			}

			/// <summary>
			/// Determines if the application or the workflow has been updated.
			/// </summary>
			public bool SomethingUpdated
			{
				get
				{
					return ApplicationUpdated || WorkflowUpdated;
				}
			}
		}

		/// <summary>
		/// The response of the engine start.
		/// </summary>
		public sealed class RunEngineResponse
		{
			private FormBaseAbstract _firstForm;
			private bool _isStateRestored;

			/// <summary>
			/// Gets or sets the first form to display.
			/// </summary>
			public FormBaseAbstract FirstForm
			{
				get
				{
					return _firstForm;
				}
				set
				{
					_firstForm = value;
				}
			}

			/// <summary>
			/// Determines if the saved state has been restored.
			/// </summary>
			public bool IsStateRestored
			{
				get
				{
					return _isStateRestored;
				}
				set
				{
					_isStateRestored = value;
				}
			}
		}

		private sealed partial class ResumeClosure
		{
			public FlowControlState state;
			public WorkflowContext context;
		}

		private sealed partial class WorkflowHolder
		{
			public Workflow workflow;
		}

		/// <summary>
		/// This is run after login to preload the caches for one credential type.
		/// </summary>
		private delegate void LoginHandler(WorkflowContext workflowContext);

		private delegate IWorkflowResponse StateChangeHandler(WorkflowContext workflowContext);
	}
}
