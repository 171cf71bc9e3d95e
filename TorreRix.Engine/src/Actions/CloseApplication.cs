/*
 * Shuts the application down or returns to authentication, as a workflow action that can be
 * suspended and resumed. DoCloseApplication runs the pre-close checks and opens an optional busy
 * section only on the first pass, keeping them in an ApplicationCloseStep from the variable bag,
 * so a resumed run goes straight to the closing work. CloseApplicationCore then stops shared
 * services and picks one of three endings: a manual close that only reports success, a redirect
 * that may swap wallets or switch to standard authentication, or a normal exit that purges queues
 * and may restart or quit.
 */
namespace TorreRix.Engine.Actions
{
	using TorreRix.Engine.Core.Messages;
	using TorreRix.Engine.Core;
	using TorreRix.Engine.Core.Interfaces;
	using TorreRix.Engine.Forms;
	using TorreRix.Engine.Hooks;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;
	
	[XmlRoot("CloseApplication", Namespace="", IsNullable=false)]
	public sealed partial class CloseApplication : ProcessAction
	{
		#region Fields
		private bool _DisablePreCloseCheck;
		private bool _AutoWaitScreen;
		private bool _ForceExit;
		private bool _ExitApplication;
		private bool _RestartApplicationAfterExit;
		private bool _RedirectToAuthenticationForm;
		private bool _ManualClosing;
		private bool _DeleteSaveState;
		#endregion // Fields
		
		#region Constructors
		/// <summary>
		/// These two values match their DefaultValue(true) attributes, so a new action and one read
		/// from XML without those attributes behave alike.
		/// </summary>
		public CloseApplication()
		{
			this.ExitApplication = true;
			this.AutoWaitScreen = true;
		}
		#endregion // Constructors
		
		#region Methods
		private IWorkflowResponse DoCloseApplication(WorkflowContext context)
		{
			// A non-null step means this is a resumed run after the busy section suspended the
			// process, so the checks below are not repeated.
			var projectState = context.GetVariableBag().GetChildState() as ApplicationCloseStep;

			if (projectState == null)
			{
				if (context.Engine.Options.Diagnostic.Debug)
				{
					LoggingTools.LogDebug("CloseApplicationActionInitializeState", context);
				}

				// This check sits outside the DisablePreCloseCheck block, so pending background
				// actions block closing even when pre-close checks are disabled.
				if (WorkflowBackgroundWorker.CountActions(context) > 0)
				{
					return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("TasksAreStillRunning", context));
				}

				if (!this.DisablePreCloseCheck)
				{
					// The exit permission check is skipped when redirecting to the authentication
					// form.
					if (!this.RedirectToAuthenticationForm && !WorkflowEngine.PlatformSpecific.IsUserAllowedToExitApplication())
					{
						return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("CantCloseApplicationYet", context));
					}

					// Running communication tasks end this run with an info message; no close step
					// has been created yet, so the next run starts the checks again.
					if (CommunicationRegistry.HasRunningTasks())
					{
						return ShowDialog.ShowInfoMessage(context, EmbeddedLocalization.GetTranslation("TasksAreStillRunningApplicationWillBeClosed", context));
					}
				}

				projectState = new ApplicationCloseStep(context.GetVariableBag());
				projectState.SetDataSource(this.DataSource);
				if (this.AutoWaitScreen)
				{
					var response = WorkflowEngine.PlatformSpecific.CreateBusySection(context);
					projectState.BusySection = response.Data;

					// The process is suspended with the step already holding the busy section; the
					// finally block below closes it once the closing work runs.
					if (response.SuspendProcess)
					{
						return response;
					}
				}
			}

			// BeginUpdate and EndUpdate are paired in try/finally so the screen leaves update mode
			// and the busy section closes even if CloseApplicationCore throws.
			try
			{
				context.Screen.BeginUpdate();
				WorkflowStates.ResolveResponse(context);
				return MiscTools.ThrowableMethodToWorkflowResponse(() => this.CloseApplicationCore(context));
			}
			finally
			{
				if (projectState.BusySection != null)
				{
					projectState.BusySection.Close();
				}
				context.Screen.EndUpdate();
			}
		}

		private IWorkflowResponse CloseApplicationCore(WorkflowContext context)
		{
			if (context.Engine.TestingHook != null)
			{
				context.Engine.TestingHook.Stop();
			}

			// Services are stopped before any of the three endings, so even a ManualClosing run
			// leaves the testing hook and localization queue stopped.
			context.Engine.GetLocalizationService().StopQueue(context);

			if (this.RedirectToAuthenticationForm || this.ManualClosing)
			{
				PrepareAuthentificationForm(context);
			}

			if (this.DeleteSaveState)
			{
				DeleteRestoreState(context);
			}

			// ManualClosing is tested before RedirectToAuthenticationForm, so with both set the
			// method reports success without redirecting or exiting, after the authentication form
			// was prepared.
			if (this.ManualClosing)
			{
				return new WorkflowResponse { Succeeded = true, };
			}

			if (this.RedirectToAuthenticationForm)
			{
				return this.DoCloseApplicationWithMultipleWallets(context);
			}

			return this.DoNormalCloseApplication(context);
		}

		private static void PrepareAuthentificationForm(WorkflowContext context)
		{
			// Re-registers screen controllers, drops queued background actions and replaces the
			// saved screen state with an empty one.
			context.Engine.RegisterScreenControllers();
			WorkflowBackgroundWorker.ClearActions(context);
			context.Screen.SaveState = new SerializableWorkflowContexts();
		}

		private static void DeleteRestoreState(WorkflowContext context)
		{
			// A null result from DeleteState counts as failure; failures are only logged, so
			// closing continues either way.
			var response = WorkflowEngine.DataBase.DeleteState(context.Engine.Workflow.StateName) ?? new WorkflowResponse
			{
				Succeeded = false,
				IsUserError = true,
				UserFriendlyErrorMessage = "Impossible d'effacer le saveState.",
			};

			if (!response.Succeeded)
			{
				response.LogAsError(context);
			}
		}

		private IWorkflowResponse DoCloseApplicationWithMultipleWallets(WorkflowContext context)
		{
			if (context.Engine.Options.DispatchGeoloc.TracerUtilisationDuGps)
			{
				WorkflowEngine.CurrentDeviceContext.GpsManager.Tracing = false;
				WorkflowEngine.CurrentDeviceContext.GpsManager.ForceUpdate = true;
			}

			// With swapping, the first other wallet whose engine is loaded and has a continue
			// request takes over after forms are hidden and logout runs. If none qualifies, the
			// default wallet's engine becomes current and context is rebuilt for it, so the
			// authentication switch below acts on that engine.
			if (WorkflowWalletManager.AllowEnvironmentSwapping)
			{
				var walletAccount = WorkflowWalletManager.FindWalletAccount(context.Engine.Options);
				foreach (var w in WorkflowWalletManager.Accounts)
				{
					if (w == walletAccount)
					{
						continue;
					}

					var oldEngine = WorkflowManager.FindEngineFromWalletAccount(w);
					if (oldEngine == null || !oldEngine.GetLocalizationService().IsContinueRequested())
					{
						continue;
					}

					context.Engine.ScreenController.HideForms();
					WorkflowEngine.PlatformSpecific.OnLogout(context);
					return WorkflowWalletManager.SwapAccount(oldEngine);
				}

				var engine = WorkflowManager.FindEngineFromWalletAccount(WorkflowWalletManager.DefaultWallet);
				WorkflowManager.SetCurrentEngine(engine);
				context = engine.CreateWorkflowContext(true, engine.ScreenController.CurrentScreenId);
			}
			else if (!context.Engine.Options.ActiverAuthentificationStandard)
			{
				return WorkflowEngine.Exec(context.Engine.Workflow.FirstForm, context,this.DataSource);
			}

			if (WorkflowWalletManager.AllowEnvironmentSwapping)
			{
				WorkflowEngine.PlatformSpecific.ChangeDeviceOrientation(WorkflowManager.FindEngineFromWalletAccount(WorkflowWalletManager.DefaultWallet).Options.ForcerOrientation);
			}
			// A null result counts as failure; forms are hidden and logout runs only when the
			// switch succeeded.
			var response = WorkflowEngine.PlatformSpecific.SwitchToStandardAuthState(context) ?? new WorkflowResponse
			{
				Succeeded = false,
				IsUserError = true,
				UserFriendlyErrorMessage = "Impossible de rediriger vers l'assistant de connexion.",
			};

			if (response.Succeeded)
			{
				context.Engine.ScreenController.HideForms();
				WorkflowEngine.PlatformSpecific.OnLogout(context);
			}

			return response;
		}

		private IWorkflowResponse DoNormalCloseApplication(WorkflowContext context)
		{
			// Same wallet search as the redirect path, but here the swap happens without hiding
			// forms or logging out.
			if (WorkflowWalletManager.AllowEnvironmentSwapping)
			{
				var walletAccount = WorkflowWalletManager.FindWalletAccount(context.Engine.Options);

				foreach (var w in WorkflowWalletManager.Accounts)
				{
					if (w == walletAccount)
					{
						continue;
					}

					// Vérifie si le wallet que l'on traite maintenant à bien été chargé et si la connexion est en
					// pause. Si c'est le cas, on recommence un nouveau cycle de de disparition.
					var oldEngine = WorkflowManager.FindEngineFromWalletAccount(w);
					if (oldEngine == null || !oldEngine.GetLocalizationService().IsContinueRequested())
					{
						continue;
					}

					return WorkflowWalletManager.SwapAccount(oldEngine);
				}

				// Tous les processus sont bien stoppé, on peut vider les files d'attentes principales de chaque wallet.
				foreach (var w in WorkflowWalletManager.Accounts)
				{
					if (w == walletAccount)
					{
						continue;
					}

					// Each other loaded wallet engine gets its queue purged through a context
					// built for its current screen, then its forms hidden; unloaded wallets are
					// skipped.
					var engine = WorkflowManager.FindEngineFromWalletAccount(w);
					if (engine != null)
					{
						WorkerRegistry.PurgeQueue(engine.CreateWorkflowContext(context.GetUseEngineCache(), engine.ScreenController.CurrentScreenId));
						engine.ScreenController.HideForms();
					}
				}
			}

			WorkerRegistry.PurgeQueue(context);

			context.Engine.ScreenController.HideForms();
			// RestartApplication is called before the exit step, so with both flags set it runs
			// ahead of ApplicationExit.
			if (this.RestartApplicationAfterExit)
			{
				WorkflowEngine.PlatformSpecific.RestartApplication(10, context);
			}

			if (this.ExitApplication)
			{
				// Geolocation is stopped before ApplicationExit, only for geolocated engines and
				// only when exiting.
				if (context.Engine.IsGeolocated)
				{
					new StopGeolocation().Do(context);
				}

				WorkflowEngine.PlatformSpecific.ApplicationExit(this.ForceExit);
			}

			return new WorkflowResponse
			{
				Succeeded = true,
			};
		}
		#endregion // Methods
		
		#region Other internal methods
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			return this.DoCloseApplication(context);
		}
		#endregion // Other internal methods
		
		#region Properties
		[XmlAttribute(), DefaultValue(false)]
		public bool DisablePreCloseCheck
		{
			get
			{
				return this._DisablePreCloseCheck;
			}

			set
			{
				this._DisablePreCloseCheck = value;
			}
		}

		[XmlAttribute(), DefaultValue(true)]
		public bool AutoWaitScreen
		{
			get
			{
				return this._AutoWaitScreen;
			}

			set
			{
				this._AutoWaitScreen = value;
			}
		}

		[XmlAttribute, DefaultValue(false)]
		public bool ForceExit
		{
			get
			{
				return this._ForceExit;
			}

			set
			{
				this._ForceExit = value;
			}
		}

		[XmlAttribute, DefaultValue(true)]
		public bool ExitApplication
		{
			get
			{
				return this._ExitApplication;
			}

			set
			{
				this._ExitApplication = value;
			}
		}

		[XmlAttribute, DefaultValue(false)]
		public bool RestartApplicationAfterExit
		{
			get
			{
				return this._RestartApplicationAfterExit;
			}

			set
			{
				this._RestartApplicationAfterExit = value;
			}
		}

		[DefaultValue(false), XmlAttribute()]
		public bool RedirectToAuthenticationForm
		{
			get
			{
				return this._RedirectToAuthenticationForm;
			}

			set
			{
				this._RedirectToAuthenticationForm = value;
			}
		}

		[XmlAttribute, DefaultValue(false)]
		public bool ManualClosing
		{
			get
			{
				return this._ManualClosing;
			}

			set
			{
				this._ManualClosing = value;
			}
		}

		[DefaultValue(false), XmlAttribute()]
		public bool DeleteSaveState
		{
			get
			{
				return this._DeleteSaveState;
			}

			set
			{
				this._DeleteSaveState = value;
			}
		}
		#endregion // Properties
		
		#region Nested types
		internal sealed partial class ApplicationCloseStep : ViewStateBase
		{
			// Fields
			private IBusySection _BusySection;
		}
		#endregion // Nested types
	}
}
