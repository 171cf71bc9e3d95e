/*
 * Groups device checks and user prompts tied to Android versions and vendors: Amazon hardware,
 * Google Play services, installs outside Google Play, runtime permissions, battery optimization
 * and vendor power-saving screens. AskPermissionMessageBox is the shared permission prompt. Its OK
 * handler sends the internal DozeMode marker to the battery optimization request, background
 * location to the app settings screen, and everything else to a runtime permission request.
 * Dialogs and settings screens are started through AndroidContext.Instance.MainActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Common;
using Android.OS;
using Android.Provider;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using ZXing.Mobile;
using Uri = Android.Net.Uri;


namespace TorreRix.AndroidMobile.Tools
{
	internal static class DeviceSpecific
	{
		#region Internal properties

		/// <summary>
		/// Marker passed as the permission argument of AskPermissionMessageBox; it is not an
		/// Android permission name.
		/// </summary>
		private const string InternalDozeModePermission = "DozeMode";

		#endregion


		#region Internal methods

		internal static bool IsAmazonDevice()
		{
			try
			{
				// Matches any manufacturer string that contains "amazon" once lower-cased. An
				// exception counts as not Amazon.
				return Build.Manufacturer.SafeToLower().SafeContains("amazon");
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static void ActivateNonGooglePlayApplication()
		{
			// Prompts only when a licence code is set, the install is not yet allowed, and the
			// device runs below Android 11 (R).
			if (!string.IsNullOrEmpty(WorkflowManager.CurrentEngine.Options.CodeLicence) && !AndroidContext.Instance.IsNonGooglePlayApplicationAllowed() && Build.VERSION.SdkInt < BuildVersionCodes.R)
			{
				((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalInfoMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.PleaseActivateNonGooglePlayApplication", WorkflowManager.CurrentEngine.CreateWorkflowContext()), WorkflowManager.CurrentEngine.DisplayName, WorkflowManager.CurrentEngine.CreateWorkflowContext());

				// From Android 8 (O), the per-app unknown sources screen for this package is
				// opened. Older versions open the global security settings instead.
				if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
				{
					Intent install = new Intent();
					install.SetAction("android.settings.MANAGE_UNKNOWN_APP_SOURCES");
					install.SetData(Uri.Parse("package:" + AndroidContext.Instance.MainActivity.PackageName));
					AndroidContext.Instance.MainActivity.StartActivity(install);
				}
				else
				{
					AndroidContext.Instance.MainActivity.StartActivity(new Intent("android.settings.SECURITY_SETTINGS"));
				}
			}
		}

		/// <summary>
		/// Questions the permission message box.
		/// </summary>
		internal static void AskPermissionMessageBox(string message, string permission)
		{
			// Nothing is shown without a main activity that is still running, because the dialog
			// and the permission request both use it.
			if (AndroidContext.Instance.MainActivity == null || AndroidContext.Instance.MainActivity.IsFinishing)
				return;

			// Any running multi scan is cancelled before the dialog appears.
			AndroidPlatformSpecific.currentMultiScanner?.Cancel();

			AlertDialog.Builder alertDialogBuilder = new AlertDialog.Builder(AndroidContext.GetAndroidContentContext());
			alertDialogBuilder.SetMessage(message);
			// The dialog cannot be dismissed by back or outside taps, so OK is the only way out
			// and it leads to one of the three requests below.
			alertDialogBuilder.SetCancelable(false);
			alertDialogBuilder.SetPositiveButton("OK", (text, handler) =>
			{
				if (permission == InternalDozeModePermission)
				{
					Intent doze = new Intent();
					doze.SetAction("android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS");
					doze.SetData(Uri.Parse("package:" + AndroidContext.Instance.MainActivity.PackageName));
					// 1892 is the request code returned with the result to the main activity.
					AndroidContext.Instance.MainActivity.StartActivityForResult(doze, 1892);
					return;
				}

				// Above Android 10 (Q), background location is sent to the app details screen
				// instead of the runtime request, unless IsGoogleTester is set.
				if (permission == global::Android.Manifest.Permission.AccessBackgroundLocation && Build.VERSION.SdkInt > BuildVersionCodes.Q && !WorkflowConfiguration.IsGoogleTester)
				{
					Intent background = new Intent();
					background.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
					background.SetData(Uri.Parse("package:" + AndroidContext.Instance.MainActivity.PackageName));
					AndroidContext.Instance.MainActivity.StartActivity(background);
					return;
				}

				// Every other permission goes through the standard runtime request with request
				// code 100. So does background location on Q or earlier, or for Google testers.
				global::Android.Support.V4.App.ActivityCompat.RequestPermissions(AndroidContext.Instance.MainActivity, new[] { permission }, 100);
			});

			// Show is posted to the UI thread, and EnsureSuccess is called on the result of
			// RunOnUiThread.
			AndroidContext.Instance.RunOnUiThread(() => alertDialogBuilder.Show()).EnsureSuccess();
		}

		/// <summary>
		/// Determines whether [is google play available].
		/// </summary>
		/// <returns></returns>
		internal static bool IsGooglePlayAvailable()
		{
			try
			{
				// Any status other than Success returns false. An exception is logged and treated
				// as available.
				return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(AndroidContext.GetAndroidContentContext()) == ConnectionResult.Success;
			}
			catch (Exception e)
			{
				LoggingTools.LogError("DeviceSpecific::IsGooglePlayAvailable()", e);
				return true;
			}
		}

		/// <summary>
		/// Desactive le mode de sauvegarde d'énergie d'Android
		/// </summary>
		internal static void DisableAndroidDozeMode(WorkflowContext workflowContext)
		{
			try
			{
				// Doze exists only from Android 6 (M), so older devices just record power saving
				// as off.
				if (Build.VERSION.SdkInt < BuildVersionCodes.M)
				{
					WorkflowManager.SetPowerSavingModeState(false);
					return;
				}

				PowerManager powerManager = (PowerManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.PowerService);

				// A missing PowerManager, or an app already exempted from battery optimization,
				// also records power saving as off. Only the remaining case warns and asks, and it
				// leaves the recorded state unchanged here.
				if (powerManager == null || powerManager.IsIgnoringBatteryOptimizations(AndroidContext.Instance.MainActivity.PackageName))
				{
					WorkflowManager.SetPowerSavingModeState(false);
					return;
				}
				
				LoggingTools.LogError("Le mode économie d'énergie est activé sur l'application.", false);
				AskPermissionMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.AlertingMessages.AndroidDozeModeWarning", workflowContext), InternalDozeModePermission);
			}
			catch (Exception e)
			{
				LoggingTools.LogError("DeviceSpecific::DisableAndroidDozeMode()", e);
			}
		}

		private static bool IsIntentCallable(Context context, Intent intent) // Info from https://stackoverflow.com/a/49955987/8311888
		{
			// True when at least one installed activity handles the intent with the default
			// category, so vendor screens absent on this device are skipped.
			return !context.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly).IsCollectionNullOrEmpty();
		}

		/// <summary>
		/// Checks Chinese phones protection settings about applications
		/// </summary>
		internal static void FuckingChinesePhoneProtectedAppsMode(WorkflowContext workflowContext)
		{
			try
			{
				// Once the flag is stored, later calls return at once.
				var preferences = AndroidContext.Instance.GetSharedPreferences();

				if (preferences.GetBoolean("AcceptedAppProtectedDrarenoWarningMessage", false))
					return;

				// The first entry of PowerManagmentIntents that resolves on this device is used.
				// With none, nothing is shown, but the flag is still stored.
				var settingsIntent = PowerManagmentIntents.SafeFirstOrDefault(item => IsIntentCallable(AndroidContext.GetAndroidContentContext(), item));

				if (settingsIntent != null)
				{
					// A yes answer opens the vendor settings screen. If starting it throws, a
					// message pointing to the manual is shown instead.
					if (((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalYesNoMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.AlertingMessages.HuaweiProtectedAppsWarning", workflowContext), workflowContext.Engine.DisplayName, EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Action.CheckMyParameters", workflowContext), EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Confirm", workflowContext), workflowContext).Data)
					{
						try
						{
							AndroidContext.Instance.MainActivity.StartActivity(settingsIntent);
							((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogInfo(null, "'Protected Apps' window has been checked by user");
						}
						catch (Exception e)
						{
							((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogWarn(null, "'Protected Apps' intent failed to execute", e);
							((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalInfoMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.AlertingMessages.PleaseReferToManualToPreventAppCrash", workflowContext), workflowContext.Engine.DisplayName, workflowContext);
						}
					}
					else
					{
						((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogInfo(null, "'Protected Apps' warning message has been confirmed");
					}
				}

				// Reached after either answer and when no intent matched. An exception before this
				// point leaves the flag unset, so the check runs again next time.
				var editor = preferences.Edit();
				editor.PutBoolean("AcceptedAppProtectedDrarenoWarningMessage", true);
				editor.Apply();
			}
			catch (Exception e)
			{
				LoggingTools.LogError("DeviceSpecific::FuckingChinesePhoneProtectedAppsMode()", e);
			}
		}

		internal static TorreRix.Engine.Core.Interfaces.IWorkflowResponse DisplayProminentDisclosure(WorkflowContext workflowContext)
		{
			// Returns the response of the modal info box that shows the localized permission
			// disclosure.
			return ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalInfoMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.Android.PermissionDisclosure", workflowContext), workflowContext.Engine.DisplayName, workflowContext);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Vendor screens for auto-start or battery whitelisting, tried in list order. Several
		/// entries read MainActivity.PackageName in this static initializer, so the main activity
		/// must exist when the class initializes its static fields.
		/// </summary>
		private static readonly List<Intent> PowerManagmentIntents = new List<Intent>
		{
			new Intent().SetClassName("com.huawei.systemmanager", "com.huawei.systemmanager.startupmgr.ui.StartupNormalAppListActivity"),
			new Intent().SetClassName("com.huawei.systemmanager", "com.huawei.systemmanager.optimize.process.ProtectActivity"),
			new Intent().SetClassName("com.huawei.systemmanager", "com.huawei.systemmanager.appcontrol.activity.StartupAppControlActivity"),

			/* https://dontkillmyapp.com */
			new Intent().SetComponent(new ComponentName("com.miui.securitycenter", "com.miui.permcenter.autostart.AutoStartManagementActivity")),
			new Intent().SetComponent(new ComponentName("com.coloros.safecenter", "com.coloros.safecenter.permission.startup.StartupAppListActivity")),
			new Intent().SetComponent(new ComponentName("com.coloros.safecenter", "com.coloros.safecenter.startupapp.StartupAppListActivity")).SetData(Uri.FromParts("package", AndroidContext.Instance.MainActivity.PackageName, null)),
			new Intent().SetComponent(new ComponentName("com.iqoo.secure", "com.iqoo.secure.ui.phoneoptimize.AddWhiteListActivity")),
			new Intent().SetComponent(new ComponentName("com.iqoo.secure", "com.iqoo.secure.ui.phoneoptimize.BgStartUpManager")),
			new Intent().SetComponent(new ComponentName("com.asus.mobilemanager", "com.asus.mobilemanager.entry.FunctionActivity")),
			new Intent().SetComponent(new ComponentName("com.asus.mobilemanager", "com.asus.mobilemanager.autostart.AutoStartActivity")),
			new Intent().SetComponent(new ComponentName("com.letv.android.letvsafe", "com.letv.android.letvsafe.AutobootManageActivity")).SetData(Uri.Parse("mobilemanager://function/entry/AutoStart")),
			new Intent().SetComponent(new ComponentName("com.meizu.safe", "com.meizu.safe.security.SHOW_APPSEC")).AddCategory(Intent.CategoryDefault).PutExtra("packageName", AndroidContext.Instance.MainActivity.PackageName),
			new Intent().SetComponent(new ComponentName("com.vivo.permissionmanager", "com.vivo.permissionmanager.activity.BgStartUpManagerActivity")),
			new Intent().SetComponent(new ComponentName("com.oppo.safe", "com.oppo.safe.permission.startup.StartupAppListActivity")),
			new Intent().SetComponent(new ComponentName("com.dewav.dwappmanager", "com.dewav.dwappmanager.memory.SmartClearupWhiteList")),
			new Intent().SetComponent(new ComponentName("com.samsung.android.lool", "com.samsung.android.sm.battery.ui.BatteryActivity")),
			new Intent().SetComponent(new ComponentName("com.samsung.android.lool", "com.samsung.android.sm.ui.battery.BatteryActivity")),
			new Intent().SetComponent(new ComponentName("com.htc.pitroad", "com.htc.pitroad.landingpage.activity.LandingPageActivity")),
			new Intent().SetComponent(new ComponentName("com.transsion.phonemanager", "com.itel.autobootmanager.activity.AutoBootMgrActivity")),
		};

		#endregion
	}
}
