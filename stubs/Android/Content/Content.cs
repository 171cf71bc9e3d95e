// Stand-in of the Android host (Mono.Android): Android.Content — contexts, intents (recorded), broadcasts (delivered in-process), preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public const string LocationService = "location";
		public const string ActivityService = "activity";
		public const string AlarmService = "alarm";
		public const string PowerService = "power";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string WifiService = "wifi";
		public const string CameraService = "camera";
		public const string VibratorManagerService = "vibrator_manager";
		public const string VibratorService = "vibrator";

		protected Context()
		{
		}

		protected Context(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public virtual Java.Lang.Object GetSystemService(string name) => AndroidHost.GetSystemService(name, this);

		public virtual ContentResolver ContentResolver => AndroidHost.ContentResolver;

		public virtual PackageManager PackageManager => AndroidHost.PackageManager;

		public virtual Resources Resources => AndroidHost.Resources;

		public virtual string PackageName => AndroidHost.PackageName;

		public virtual Context ApplicationContext => Application.Context;

		public virtual Java.IO.File GetExternalFilesDir(string type) => AndroidHost.Directory(Path.Combine(AndroidHost.ExternalStorageDirectory, "Android", "data", PackageName, "files", type ?? ""));

		public virtual Java.IO.File ExternalCacheDir => AndroidHost.Directory(Path.Combine(AndroidHost.ExternalStorageDirectory, "Android", "data", PackageName, "cache"));

		public virtual void StartActivity(Intent intent) => AndroidHost.StartActivity(this, intent, -1);

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			AndroidHost.RegisterReceiver(this, receiver, filter);
			return null;
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidHost.UnregisterReceiver(receiver);

		public virtual void SendBroadcast(Intent intent) => AndroidHost.SendBroadcast(this, intent);

		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => AndroidHost.BindService(this, service, conn);

		public virtual void UnbindService(IServiceConnection conn) => AndroidHost.UnbindService(conn);

		internal ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);
	}

	public class ContextWrapper : Context
	{
		public ContextWrapper()
		{
		}

		public ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}

	[Flags]
	public enum Bind
	{
		None = 0,
		AutoCreate = 1,
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 1073741824,
		SingleTop = 536870912,
		NewTask = 268435456,
		ClearTop = 67108864,
		IncludeStoppedPackages = 32,
		GrantReadUriPermission = 1,
		GrantWriteUriPermission = 2,
	}

	public enum FileCreationMode
	{
		Private = 0,
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3,
	}

	public enum TrimMemory
	{
		Complete = 80,
		Moderate = 60,
		Background = 40,
		UiHidden = 20,
		RunningCritical = 15,
		RunningLow = 10,
		RunningModerate = 5,
	}

	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException()
		{
		}

		public ActivityNotFoundException(string message)
			: base(message)
		{
		}
	}

	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public ComponentName(Context pkg, string cls)
			: this(pkg?.PackageName, cls)
		{
		}

		public ComponentName(Context pkg, Type cls)
			: this(pkg?.PackageName, cls.FullName)
		{
			Type = cls;
		}

		public string PackageName { get; }
		public string ClassName { get; }
		internal Type Type { get; }

		public override string ToString() => PackageName + "/" + ClassName;
	}

	public partial class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionPowerConnected = "android.intent.action.ACTION_POWER_CONNECTED";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		readonly Bundle extras = new Bundle();
		readonly List<string> categories = new List<string>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			Component = new ComponentName(packageContext, type);
		}

		public Intent(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString();
		public string Type { get; private set; }
		public string Package { get; private set; }
		public ComponentName Component { get; private set; }
		public ActivityFlags Flags { get; private set; }
		public IList<string> Categories => categories;
		public Bundle Extras => extras.Values.Count == 0 ? null : extras;

		public Intent PutExtra(string name, string value) => Put(name, value);
		public Intent PutExtra(string name, int value) => Put(name, value);
		public Intent PutExtra(string name, long value) => Put(name, value);
		public Intent PutExtra(string name, bool value) => Put(name, value);
		public Intent PutExtra(string name, string[] value) => Put(name, value);
		public Intent PutExtra(string name, byte[] value) => Put(name, value);
		public Intent PutExtra(string name, Java.Lang.Object value) => Put(name, value);

		Intent Put(string name, object value)
		{
			extras.Put(name, value);
			return this;
		}

		internal object GetExtra(string name) => extras.Values.TryGetValue(name, out object value) ? value : null;

		public string GetStringExtra(string name) => GetExtra(name) as string;

		public int GetIntExtra(string name, int defaultValue) => GetExtra(name) is int i ? i : defaultValue;

		public byte[] GetByteArrayExtra(string name) => GetExtra(name) as byte[];

		public IList<string> GetStringArrayListExtra(string name) => GetExtra(name) switch
		{
			string[] array => array.ToList(),
			IList<string> list => list,
			_ => null,
		};

		public Java.Lang.Object GetParcelableExtra(string name) => GetExtra(name) as Java.Lang.Object;

		public Intent SetComponent(ComponentName component)
		{
			Component = component;
			return this;
		}

		public Intent SetClassName(string packageName, string className) => SetComponent(new ComponentName(packageName, className));

		public Intent SetData(Android.Net.Uri data)
		{
			Data = data;
			return this;
		}

		public Intent SetType(string type)
		{
			Type = type;
			return this;
		}

		public Intent SetDataAndType(Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public Intent SetPackage(string packageName)
		{
			Package = packageName;
			return this;
		}

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent AddCategory(string category)
		{
			categories.Add(category);
			return this;
		}

		public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

		public override string ToString()
		{
			var parts = new List<string>();
			if (Action != null) parts.Add("act=" + Action);
			if (Data != null) parts.Add("dat=" + Data);
			if (Type != null) parts.Add("typ=" + Type);
			if (Package != null) parts.Add("pkg=" + Package);
			if (Component != null) parts.Add("cmp=" + Component);
			foreach (KeyValuePair<string, object> extra in extras.Values)
				parts.Add(extra.Key + "=" + (extra.Value is string[] a ? string.Join(",", a) : extra.Value));
			return "Intent { " + string.Join(" ", parts) + " }";
		}
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string>();

		public IntentFilter()
		{
		}

		public IntentFilter(string action)
		{
			AddAction(action);
		}

		public void AddAction(string action) => actions.Add(action);

		public bool HasAction(string action) => actions.Contains(action);
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver()
		{
		}

		protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public abstract void OnReceive(Context context, Intent intent);
	}

	public interface IServiceConnection : IJavaObject
	{
		void OnServiceConnected(ComponentName name, IBinder service);
		void OnServiceDisconnected(ComponentName name);
	}

	public interface ISharedPreferences : IJavaObject
	{
		ISharedPreferencesEditor Edit();
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		string GetString(string key, string defValue);
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		void Apply();
		bool Commit();
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor Clear();
	}

	// Preferences kept in memory for the process, by name.
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> all = new Dictionary<string, SharedPreferences>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal static SharedPreferences Get(string name)
		{
			lock (all)
			{
				if (!all.TryGetValue(name ?? "", out SharedPreferences preferences))
					all[name ?? ""] = preferences = new SharedPreferences();
				return preferences;
			}
		}

		public ISharedPreferencesEditor Edit() => new Editor(this);

		object Value(string key)
		{
			lock (values)
				return values.TryGetValue(key, out object value) ? value : null;
		}

		public bool GetBoolean(string key, bool defValue) => Value(key) is bool b ? b : defValue;

		public int GetInt(string key, int defValue) => Value(key) is int i ? i : defValue;

		public string GetString(string key, string defValue) => Value(key) as string ?? defValue;

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences owner;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			bool clear;

			internal Editor(SharedPreferences owner)
			{
				this.owner = owner;
			}

			public void Apply() => Commit();

			public bool Commit()
			{
				lock (owner.values)
				{
					if (clear)
						owner.values.Clear();
					foreach (KeyValuePair<string, object> change in changes)
						owner.values[change.Key] = change.Value;
				}
				return true;
			}

			ISharedPreferencesEditor Put(string key, object value)
			{
				changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

			public ISharedPreferencesEditor Clear()
			{
				clear = true;
				return this;
			}
		}
	}

	// Content URIs the host handed out (a picked file) resolve to their file; the _data column holds its path.
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly Dictionary<string, string> Files = new Dictionary<string, string>();

		public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			string key = uri?.ToString();
			if (selectionArgs != null && selectionArgs.Length > 0)
				key += "/" + selectionArgs[0];
			string path;
			lock (Files)
				Files.TryGetValue(key ?? "", out path);
			return new Android.Database.FileCursor(path);
		}
	}

	public static class ContentUris
	{
		public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse(contentUri + "/" + id);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string[] DataSchemes { get; set; }
		public string DataHost { get; set; }
		public string[] DataPathPrefixes { get; set; }
		public string DataPathPattern { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
	}
}

namespace Android.Database
{
	public interface ICursor : IJavaObject
	{
		bool MoveToFirst();
		int GetColumnIndexOrThrow(string columnName);
		string GetString(int columnIndex);
	}

	sealed class FileCursor : Java.Lang.Object, ICursor
	{
		readonly string path;

		internal FileCursor(string path)
		{
			this.path = path;
		}

		public bool MoveToFirst() => path != null;

		public int GetColumnIndexOrThrow(string columnName) => columnName == "_data" ? 0 : throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");

		public string GetString(int columnIndex) => path;
	}
}
