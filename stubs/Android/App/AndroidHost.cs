// Stand-in of the Android host (Mono.Android): the host's own side — the app's resources, the running activity and its
// lifecycle, services, receivers, and the record of what the app asked of the system (intents, notifications, alarms ...).
// The host program (stubs/Android/Host) and tests drive the app through this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public static partial class AndroidHost
	{
		static readonly List<string> records = new List<string>();
		static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
		static readonly Dictionary<IServiceConnection, Service> bound = new Dictionary<IServiceConnection, Service>();
		static readonly List<Activity> activities = new List<Activity>();

		public static string PackageName { get; set; } = "torrerix.androidmobile";
		public static string ExternalStorageDirectory { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-host", "sdcard");
		public static Resources Resources { get; } = new Resources();
		public static PackageManager PackageManager { get; } = new PackageManager();
		public static ContentResolver ContentResolver { get; } = new ContentResolver();
		public static bool Killed { get; internal set; }

		// The photo (a JPEG file) the device's camera takes next, set by the host or a test.
		public static string CameraPictureFile { get; set; } = System.Environment.GetEnvironmentVariable("ANDROID_HOST_CAMERA_PICTURE");

		// The file the device's file picker hands back (GET_CONTENT), set by the host or a test.
		public static string PickedFile { get; set; } = System.Environment.GetEnvironmentVariable("ANDROID_HOST_PICKED_FILE");

		// What the app asked of the system, one line each ("kind: detail"): intents, notifications, alarms, toasts ...
		public static IReadOnlyList<string> Records
		{
			get
			{
				lock (records)
					return records.ToList();
			}
		}

		public static event Action<string> Recorded;

		public static void Record(string kind, string detail)
		{
			string line = kind + ": " + detail;
			lock (records)
				records.Add(line);
			Recorded?.Invoke(line);
		}

		// Intents the app started, with the request code (-1 without result).
		public static List<(Intent Intent, int RequestCode)> StartedIntents { get; } = new List<(Intent, int)>();

		public static IReadOnlyList<Activity> Activities
		{
			get
			{
				lock (activities)
					return activities.ToList();
			}
		}

		public static Activity CurrentActivity
		{
			get
			{
				lock (activities)
					return activities.LastOrDefault();
			}
		}

		public static List<Dialog> ShownDialogs { get; } = new List<Dialog>();

		public static List<Android.Widget.PopupMenu> ShownPopupMenus { get; } = new List<Android.Widget.PopupMenu>();

		internal static Java.IO.File Directory(string path)
		{
			System.IO.Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		// The app's resources: its aapt-generated Resource class (nested Id, Layout ... classes of int constants)
		// and the folder holding layout/*.xml.
		public static void RegisterResources(Type resourceClass, string resourceDirectory) => Resources.Register(resourceClass, resourceDirectory);

		// The app's AndroidManifest.xml: its package name, version and the permissions it asks for (the only ones granted).
		public static void ReadManifest(string path)
		{
			System.Xml.Linq.XElement manifest = System.Xml.Linq.XDocument.Load(path).Root;
			System.Xml.Linq.XNamespace android = "http://schemas.android.com/apk/res/android";
			PackageName = (string)manifest.Attribute("package") ?? PackageName;
			PackageManager.VersionName = (string)manifest.Attribute(android + "versionName") ?? PackageManager.VersionName;
			PackageManager.VersionCode = (int?)manifest.Attribute(android + "versionCode") ?? PackageManager.VersionCode;
			PackageManager.Permissions = manifest.Elements("uses-permission").Select(p => (string)p.Attribute(android + "name")).ToList();
		}

		// Runs an action on the UI thread and waits for it.
		public static void RunOnUiThread(Action action)
		{
			Looper looper = Looper.MainLooper;
			if (looper.IsCurrentThread)
			{
				action();
				return;
			}
			var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			looper.Enqueue(() =>
			{
				try
				{
					action();
					done.SetResult(true);
				}
				catch (Exception exception)
				{
					done.SetException(exception);
				}
			});
			done.Task.GetAwaiter().GetResult();
		}

		// Waits until the UI thread has nothing more to run (and a short quiet time has passed).
		public static void WaitForIdle(int quietMilliseconds = 200, int timeoutMilliseconds = 30000)
		{
			var watch = System.Diagnostics.Stopwatch.StartNew();
			int quiet = 0;
			while (watch.ElapsedMilliseconds < timeoutMilliseconds && quiet < quietMilliseconds)
			{
				Thread.Sleep(20);
				quiet = Looper.MainLooper.IsIdle ? quiet + 20 : 0;
			}
		}

		// Finds the activity marked MainLauncher in the app assembly.
		public static Type FindMainLauncher(Assembly assembly) => assembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

		// Creates the activity and drives OnCreate, OnStart, OnResume on the UI thread.
		public static Activity Launch(Type activityType, Intent intent = null)
		{
			Activity activity = null;
			// Android makes the app's own files folder (Xamarin's Environment.SpecialFolder.Personal) when it installs the app.
			System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.DoNotVerify));
			RunOnUiThread(() =>
			{
				activity = (Activity)Activator.CreateInstance(activityType, true);
				activity.Intent = intent ?? new Intent(Application.Context, activityType);
				lock (activities)
				{
					Activity previous = activities.LastOrDefault();
					activities.Add(activity);
					previous?.PerformPause();
				}
				activity.PerformCreate(null);
				activity.PerformStart();
				activity.PerformResume();
			});
			return activity;
		}

		internal static void Finished(Activity activity)
		{
			bool wasCurrent;
			lock (activities)
			{
				wasCurrent = activities.LastOrDefault() == activity;
				activities.Remove(activity);
			}
			activity.PerformPause();
			activity.PerformStop();
			activity.PerformDestroy();
			if (wasCurrent)
				CurrentActivity?.PerformResume();
		}

		// The back key: the dialog on top is cancelled, else the current activity handles it.
		public static void Back()
		{
			RunOnUiThread(() =>
			{
				Dialog dialog = ShownDialogs.LastOrDefault();
				if (dialog != null)
					dialog.Cancel();
				else
					CurrentActivity?.OnBackPressed();
			});
		}

		// A key of a keyboard (or a keyboard-wedge scanner) reaches the current activity.
		public static bool DispatchKey(KeyEvent keyEvent)
		{
			bool handled = false;
			RunOnUiThread(() => handled = CurrentActivity?.DispatchKeyEvent(keyEvent) ?? false);
			return handled;
		}

		// Hands a result to the activity that started an intent for it.
		public static void DeliverResult(int requestCode, Result resultCode, Intent data) => RunOnUiThread(() => CurrentActivity?.PerformActivityResult(requestCode, resultCode, data));

		internal static void StartActivity(Context context, Intent intent, int requestCode)
		{
			lock (StartedIntents)
				StartedIntents.Add((intent, requestCode));
			Record(requestCode >= 0 ? "startActivityForResult(" + requestCode + ")" : "startActivity", intent.ToString());
			// The camera app: the picture it takes is the host's picture file, written where the intent asks; the result is OK.
			if (intent.Action == Android.Provider.MediaStore.ActionImageCapture && requestCode >= 0 && CameraPictureFile != null && intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) is Android.Net.Uri output)
			{
				File.Copy(CameraPictureFile, output.Scheme == "content" ? output.Path.Substring(output.Path.IndexOf("/files/") + 6) : output.Path, true);
				Looper.MainLooper.Enqueue(() => CurrentActivity?.PerformActivityResult(requestCode, Result.Ok, null));
				return;
			}
			// The file picker: the file picked is the host's file.
			if (intent.Action == Intent.ActionGetContent && requestCode >= 0 && PickedFile != null)
			{
				Looper.MainLooper.Enqueue(() => CurrentActivity?.PerformActivityResult(requestCode, Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(PickedFile)))));
				return;
			}
			Type type = intent.Component?.Type;
			if (type == null || !typeof(Activity).IsAssignableFrom(type))
				return;
			Activity current = CurrentActivity;
			if (current != null && current.GetType() == type)
			{
				Looper.MainLooper.Enqueue(() => current.PerformNewIntent(intent));
				return;
			}
			Looper.MainLooper.Enqueue(() => Launch(type, intent));
		}

		internal static Java.Lang.Object GetSystemService(string name, Context context)
		{
			switch (name)
			{
				case Context.LayoutInflaterService:
					return new LayoutInflater(context);
				case Context.NotificationService:
					return NotificationManager.Instance;
				case Context.LocationService:
					return Android.Locations.LocationManager.Instance;
				case Context.ActivityService:
					return new ActivityManager();
				case Context.AlarmService:
					return AlarmManager.Instance;
				case Context.PowerService:
					return new PowerManager();
				case Context.ConnectivityService:
					return new Android.Net.ConnectivityManager();
				case Context.InputMethodService:
					return new Android.Views.InputMethods.InputMethodManager();
				case Context.WifiService:
					return new Android.Net.Wifi.WifiManager();
				case Context.CameraService:
					return new Android.Hardware.Camera2.CameraManager();
				case Context.VibratorManagerService:
					return new VibratorManager();
				case Context.VibratorService:
					return new Vibrator();
				default:
					return null;
			}
		}

		internal static void RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add((receiver, filter, context));
		}

		internal static void UnregisterReceiver(BroadcastReceiver receiver)
		{
			lock (receivers)
			{
				if (receivers.RemoveAll(r => r.Receiver == receiver) == 0)
					throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
			}
		}

		// A broadcast reaches every registered receiver whose filter holds its action, on the UI thread.
		public static void SendBroadcast(Context context, Intent intent)
		{
			Record("broadcast", intent.ToString());
			List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> targets;
			lock (receivers)
				targets = receivers.Where(r => r.Filter == null || r.Filter.HasAction(intent.Action)).ToList();
			foreach (var target in targets)
				Looper.MainLooper.Enqueue(() => target.Receiver.OnReceive(target.Context ?? context, intent));
			// An intent naming its receiver class (a receiver of the manifest) reaches a new instance of it.
			if (intent.Component?.Type is Type type && typeof(BroadcastReceiver).IsAssignableFrom(type))
				Looper.MainLooper.Enqueue(() => ((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(context, intent));
		}

		// The alarms set go off now: each broadcast alarm is sent, each activity alarm started.
		public static void FireAlarms()
		{
			List<PendingIntent> set;
			lock (AlarmManager.Instance.Set)
				set = AlarmManager.Instance.Set.ToList();
			foreach (PendingIntent operation in set)
			{
				if (operation.Broadcast)
					SendBroadcast(Application.Context, operation.Intent);
				else
					StartActivity(Application.Context, operation.Intent, -1);
			}
		}

		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();

		static Service CreateService(Intent intent)
		{
			Type type = intent.Component?.Type;
			if (type == null || !typeof(Service).IsAssignableFrom(type))
				return null;
			lock (services)
			{
				if (services.TryGetValue(type, out Service existing))
					return existing;
			}
			Service service = (Service)Activator.CreateInstance(type, true);
			lock (services)
				services[type] = service;
			RunOnUiThread(service.OnCreate);
			return service;
		}

		// Binding creates the service, asks it for its binder and hands that to the connection.
		internal static bool BindService(Context context, Intent intent, IServiceConnection connection)
		{
			Record("bindService", intent.ToString());
			Service service = CreateService(intent);
			if (service == null)
				return false;
			lock (bound)
				bound[connection] = service;
			Looper.MainLooper.Enqueue(() => connection.OnServiceConnected(intent.Component, service.OnBind(intent)));
			return true;
		}

		internal static void UnbindService(IServiceConnection connection)
		{
			Service service;
			lock (bound)
			{
				if (!bound.TryGetValue(connection, out service))
					throw new Java.Lang.IllegalArgumentException("Service not registered: " + connection);
				bound.Remove(connection);
			}
			Record("unbindService", service.GetType().FullName);
			lock (bound)
			{
				if (bound.ContainsValue(service))
					return;
			}
			lock (services)
				services.Remove(service.GetType());
			service.OnDestroy();
		}
	}
}
