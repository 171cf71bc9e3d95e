/*
 * Starts the workflow engine once per process on a background task, taking the app from static
 * setup to a running workflow. LaunchWorkflow claims the shared launchWorkflowCalled flag. The
 * task then runs Init, builds the wallet or default environments, compiles the current engine and
 * waits for the bound service. It then takes either the first-launch path or the licensed path.
 * Failures log, delete the created environment states, clear the flag and exit the application;
 * DestroyWorkflow also clears the flag so a later launch can run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using TorreRix.AndroidMobile.Controls;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Tools;
using TorreRix.CommonModern;
using TorreRix.Engine;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controllers.API.MobileDevice;

namespace TorreRix.AndroidMobile
{
	internal static class WorkflowLauncher
	{
		/// <summary>
		/// Set once the rooted-device error has been logged, so later launches in the same process
		/// do not log it again.
		/// </summary>
		private static bool isDeviceRootedNotified;
		/// <summary>
		/// Launch guard: 0 means no launch is claimed and 1 means one is. It is only changed
		/// through Interlocked, and is reset to 0 on the failure paths and in DestroyWorkflow.
		/// </summary>
		private static int launchWorkflowCalled;

		/// <summary>
		/// Throws InvalidOperationException naming the first of the four singletons that is
		/// missing. It then prepares directories under the Personal folder, the database, and the
		/// WorkflowManager with the form and control lists below. It must run before any
		/// environment is created.
		/// </summary>
		private static void Init()
		{
			if (CommonModernContext.Instance == null)
				throw new InvalidOperationException("XamarinContext.Instance is null");
			if (AndroidContext.Instance == null)
				throw new InvalidOperationException("AndroidContext.Instance is null");
			if (AndroidWorkflowServiceConnection.Instance == null)
				throw new InvalidOperationException("AndroidWorkflowServiceConnection.Instance is null");
			if (AndroidFileLogger.Instance == null)
				throw new InvalidOperationException("AndroidFileLogger.Instance is null");
			CommonModernContext.Instance.InitDirectories(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), true);
			CommonModernContext.Instance.InitDataBase();
			IWorkflowResponse initializationResponse = WorkflowManager.Initialize<AndroidDispatchWorkflowBackgroundWorker>(new AndroidPlatformSpecific(), new CommonModernDatabase(), FormTypes, ControlTypes, false);
			// A failed initialization response is only logged and does not stop the launch.
			if (!initializationResponse.Succeeded)
				initializationResponse.LogAsError(null);
		}

		/// <summary>
		/// Logs at most one error per process, and only when RootDetector reports a rooted device.
		/// </summary>
		private static void CheckForRootedDevice()
		{
			if (isDeviceRootedNotified)
				return;
			if (!RootDetector.IsDeviceRooted())
				return;
			LoggingTools.LogError("▲ Tentative d'execution de l'application sur un environnement non sécurisé ▲", true);
			isDeviceRootedNotified = true;
		}

		/// <summary>
		/// Each device-setting call receives its own freshly created workflow context.
		/// </summary>
		private static void DisableEcoMode(WorkflowEngine workflowEngine)
		{
			DeviceSpecific.DisableAndroidDozeMode(workflowEngine.CreateWorkflowContext());
			DeviceSpecific.FuckingChinesePhoneProtectedAppsMode(workflowEngine.CreateWorkflowContext());
		}

		/// <summary>
		/// Polls every 50 ms for up to 10 s (10 * 1000 ms of TickCount) for the service binder. If
		/// none appears, it starts the service and polls for another 10 s, so the worst case is
		/// about 20 s. If the binder is still missing, it clears the launch flag and exits the
		/// application.
		/// </summary>
		private static void WaitForService()
		{
			int tickCount = System.Environment.TickCount;
			while (AndroidContext.Instance.ServiceBinder == null && System.Environment.TickCount - tickCount < 10 * 1000)
				WorkflowEngine.PlatformSpecific.Wait(50);
			if (AndroidContext.Instance.ServiceBinder != null)
				return;
			MainActivity.StartService();
			tickCount = System.Environment.TickCount;
			while (AndroidContext.Instance.ServiceBinder == null && System.Environment.TickCount - tickCount < 10 * 1000)
				WorkflowEngine.PlatformSpecific.Wait(50);
			if (AndroidContext.Instance.ServiceBinder == null)
			{
				Interlocked.Exchange(ref launchWorkflowCalled, 0);
				WorkflowEngine.PlatformSpecific?.ApplicationExit(true);
			}
		}

		/// <summary>
		/// Returns as soon as the task is started, so the caller is not blocked by the launch work.
		/// </summary>
		static internal void LaunchWorkflow()
		{
			/// Safeguard multiple call to this method in case of too many "OnResume" calls
			/// that occurs fairly fast. We don't want to run more than one launch.
			if (Interlocked.CompareExchange(ref launchWorkflowCalled, 1, 0) != 0)
				return;

			try
			{
				// LongRunning asks the scheduler for a dedicated thread, which suits the blocking
				// waits in WaitForService. The task is built here and started explicitly below.
				Task launchTask = new(() =>
				{
					try
					{
						/// Perform static inits
						Init();

						/// Create specific wallet environments AFTER inits
						WorkflowWalletManager.CreateWalletWorkflowEngineEnvironments();

						// In wallet mode, only CreateWalletWorkflowEngineEnvironments creates the
						// environments.
						if (!WorkflowWalletManager.UseWallet)
							/// Can create default workflow environment only if not in wallet mode
							WorkflowManager.CreateWorkflowEngineEnvironment(CommonModernContext.Instance.DefaultWorkFlowDirectoryPath);

						/// Try compile in memory or file cache
						try
						{
							// These options are set before Compile. DemarrageRapide is set only
							// outside developer mode.
							WorkflowManager.CurrentEngine.Options.DesactiverBipSonoreAuClick = true;
							if (!WorkflowConfiguration.DeveloperMode)
								WorkflowManager.CurrentEngine.Options.DemarrageRapide = true;
							// When compilation reports that something was updated, the rest of
							// this launch is skipped and the flag stays at 1.
							if (WorkflowManager.CurrentEngine.Compile().SomethingUpdated)
								return;
						}
						catch (Exception)
						{
							// In developer mode the compile exception goes to the outer catch,
							// which removes the states, resets the flag and exits.
							if (WorkflowConfiguration.DeveloperMode)
								throw;
							WorkflowEngine.PlatformSpecific.ApplicationExit(true);
						}

						/// Ensure to remove any notification scheduling from last workflow environment
						NotificationScheduler.StaticHandleRemoveNotificationScheduling(WorkflowManager.CurrentEngine);

						/// Wait for WorkflowService to be ready
						WaitForService();

						/// Process "FirstLaunch" or "Normal" launch
						IWorkflowResponse response;
						// On first launch, the disclosure dialog result is discarded, and
						// SwitchToFirstLaunch supplies the response in place of the license
						// switch.
						if (DrarenoStoreFirstLaunchController.IsFirstLaunch(WorkflowManager.CurrentEngine))
						{
							/// Handle prominent disclosure dialog
							if (!DeviceSpecific.IsAmazonDevice())
								_ = DeviceSpecific.DisplayProminentDisclosure(WorkflowManager.CurrentEngine.CreateWorkflowContext());
						
							/// Avoid "paid" licensed id during the first upload
							response = WorkflowEngine.PlatformSpecific.SwitchToFirstLaunch(WorkflowManager.CurrentEngine.CreateWorkflowContext());
						}
						else
						{
							/// If rooted, log an error
							if (WorkflowConfiguration.DetectedRootedDevice)
								CheckForRootedDevice();

							/// Switch to the mandatory license
							WorkflowEngine.RunEngineResponse runEngineResponse = SwitchToCurrentLicenseWorkflowEnvironment();
							// The barcode reader and the click-beep option are set after the
							// license switch, on whichever engine WorkflowManager.CurrentEngine
							// returns at that point. The orientation comes from that engine's
							// ForcerOrientation option.
							AndroidBarcodeReader.CreateBarcodeReader(false);

							WorkflowManager.CurrentEngine.Options.DesactiverBipSonoreAuClick = true;
							WorkflowEngine.PlatformSpecific.ChangeDeviceOrientation(WorkflowManager.CurrentEngine.Options.ForcerOrientation);

							/// Handle "RunEngineResponse"
							response = WorkflowManager.RunEngineResponseHandling(WorkflowManager.CurrentEngine, runEngineResponse);
						}

						/// Display the error and exit
						if (!response.Succeeded && !response.Handled)
						{
							response.LogAsError(null);
							WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(response.GetErrorMessage(WorkflowManager.CurrentEngine.CreateWorkflowContext()), "Fatal error !", WorkflowManager.CurrentEngine.CreateWorkflowContext());
							WorkflowEngine.PlatformSpecific.ApplicationExit(true);
						}

						// Auto login and RFID start only run after success. An RFID start failure
						// is logged but does not stop the launch.
						if (response.Succeeded)
						{
							/// Auto login through url tokens
							WorkflowManager.AutoLoginThroughUrlTokens();

							/// Starting RFID
							if (WorkflowManager.IsRfidRequired())
							{
								IWorkflowResponse storeRfidResponse = AndroidContext.Instance.MainActivity.StartRfid(true);
								if (!storeRfidResponse.Succeeded)
									storeRfidResponse.LogAsError(WorkflowManager.CurrentEngine.CreateWorkflowContext());
							}
						}

						// Runs whenever the task reaches this point, after success or a handled
						// failure, except in developer mode.
						if (!WorkflowConfiguration.DeveloperMode)
							DisableEcoMode(WorkflowManager.CurrentEngine);
					}
					catch (Exception ex)
					{
						/// Removed created states before failing
						WorkflowManager.DeleteWorkflowEngineEnvironmentStates();

						/// Log workflow launching exception
						new WorkflowResponse(ex).LogAsError(null);

						/// Aborted workflow launch in case of failure
						Interlocked.Exchange(ref launchWorkflowCalled, 0);

						/// Gracefully exit the application in case of problems
						WorkflowEngine.PlatformSpecific?.ApplicationExit(true);
						// Rethrowing stores the exception in the task; nothing here awaits it.
						throw;
					}
				}, TaskCreationOptions.LongRunning);
				launchTask.ConfigureAwait(false);
				launchTask.Start();
			}
			catch (Exception ex)
			{
				ex.IgnoreThisException();
				/// Aborted workflow launch in case of failure.
				Interlocked.Exchange(ref launchWorkflowCalled, 0);
				Process.KillProcess(Process.MyPid());
				AndroidPlatformSpecific.applicationExitInvoked = false;
				throw;
			}
		}

		/// <summary>
		/// Checks the same two singletons as Init, then delegates to CommonModernContext. The
		/// RunEngineResponse it returns is passed on to RunEngineResponseHandling.
		/// </summary>
		private static WorkflowEngine.RunEngineResponse SwitchToCurrentLicenseWorkflowEnvironment()
		{
			if (CommonModernContext.Instance == null)
				throw new InvalidOperationException("XamarinContext.Instance is null");
			if (AndroidContext.Instance == null)
				throw new InvalidOperationException("AndroidContext.Instance is null");
			return CommonModernContext.Instance.SwitchToCurrentLicenseWorkflowEnvironment(WorkflowManager.CurrentEngine);
		}

		/// <summary>
		/// Destroys the engine first and only then clears the flag, so a new LaunchWorkflow cannot
		/// claim the flag before destruction finishes.
		/// </summary>
		static internal void DestroyWorkflow()
		{
			WorkflowManager.Destroy();

			Interlocked.Exchange(ref launchWorkflowCalled, 0);
		}

		/// <summary>
		/// Control types handed to WorkflowManager.Initialize in Init; a control not listed here is
		/// not passed to the engine.
		/// </summary>
		internal static readonly List<Type> ControlTypes = new List<Type>()
		{
			/// Generic controls
			typeof(StackPanel),
			typeof(AutoFillPanel),
			typeof(ConditionalStackPanel),
			typeof(Button),
			typeof(Label),
			typeof(TextBox),
			typeof(BarcodeTextBox),
			typeof(ImageControl),
			typeof(VerticalSpace),
			typeof(BottomToolBar),
			typeof(HorizontalLine),
			typeof(TransportDetail),
			typeof(TransportListBox),
			typeof(CheckBox),
			typeof(Photo),
			typeof(TransportSubstateListBox),
			typeof(PackageStateListBox),
			typeof(AnomalyListBox),
			typeof(DisputeListBox),
			typeof(PackageTypeListBox),
			typeof(Sign),
			typeof(NumericTextBox),
			typeof(EditDate),
			typeof(CustomTransportParameterListBox),
			typeof(RadioButton),
			typeof(TrackedPointListBox),
			typeof(TransportAndTrackedPointListBox),
			typeof(AddressSynthesisListBox),
			typeof(PackageSynthesisListBox),
			typeof(WebPage),
			typeof(Map),
			typeof(RoundChoicer),
			typeof(PackageListBox),
			typeof(FileUpload),
			typeof(WorkingTimeDeclarationListBox),
			typeof(HandledPackageListBox),
			typeof(AbsenceTypeListBox),
			typeof(InstantMessagingContactListBox),
			typeof(InstantMessagingDialogsListBox),
			typeof(ListBox),
			typeof(AddressListBox),
			typeof(LocationPicker),
			typeof(AddressTextBox),
			typeof(Forms.Controls.Planning),
			typeof(AutocompleteTextBox),
			typeof(ProgressBar),
			typeof(PdfViewerControl),
		};


		/// <summary>
		/// Form types for the same Initialize call; FlowForm is the only entry.
		/// </summary>
		internal static readonly List<Type> FormTypes = new List<Type>()
		{
			/// Standard forms
			typeof(FlowForm),
		};
	}
}
