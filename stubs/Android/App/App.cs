// Stand-in of the Android host (Mono.Android): Android.App — activities, application, services, dialogs, notifications, alarms.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class Activity : ContextWrapper
	{
		View contentView;
		LayoutInflater layoutInflater;

		public Activity()
		{
		}

		protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Window Window { get; } = new Window();

		public ActionBar ActionBar { get; } = new ActionBar();

		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		public ScreenOrientation RequestedOrientation { get; set; }

		public Application Application => Application.Instance;

		public LayoutInflater LayoutInflater => layoutInflater ??= new LayoutInflater(this);

		public override Context ApplicationContext => Application.Context;

		public void SetContentView(int layoutResId) => SetContentView(LayoutInflater.Inflate(layoutResId, null));

		public virtual void SetContentView(View view)
		{
			if (contentView != null)
				Window.DecorView.RemoveView(contentView);
			contentView = view;
			Window.DecorView.AddView(view);
		}

		public View FindViewById(int id) => Window.DecorView.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread)
				action();
			else
				new Handler(Looper.MainLooper).Post(action);
		}

		public virtual void StartActivityForResult(Intent intent, int requestCode) => AndroidHost.StartActivity(this, intent, requestCode);

		public virtual void Finish()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			AndroidHost.Finished(this);
		}

		public virtual void Recreate()
		{
			AndroidHost.Record("recreate", GetType().FullName);
			PerformPause();
			PerformStop();
			PerformDestroy();
			PerformCreate(null);
			PerformStart();
			PerformResume();
		}

		public virtual bool MoveTaskToBack(bool nonRoot)
		{
			AndroidHost.Record("moveTaskToBack", GetType().FullName);
			return true;
		}

		public ISharedPreferences GetPreferences(FileCreationMode mode) => GetSharedPreferences(GetType().FullName, mode);

		public virtual void RegisterForContextMenu(View view)
		{
		}

		public virtual void OnBackPressed() => Finish();

		public virtual bool DispatchKeyEvent(KeyEvent e)
		{
			if (e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up)
			{
				OnBackPressed();
				return true;
			}
			View focus = Window.DecorView.FindFocus();
			return focus?.DispatchKeyEvent(e) ?? false;
		}

		public virtual bool DispatchTouchEvent(MotionEvent ev) => Window.DecorView.DispatchTouchEvent(ev);

		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public virtual void OnLowMemory()
		{
		}

		public virtual void OnTrimMemory(TrimMemory level)
		{
		}

		public virtual void OnWindowFocusChanged(bool hasFocus)
		{
		}

		public virtual void OnDetachedFromWindow()
		{
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
		}

		internal bool Resumed { get; private set; }

		internal virtual void PerformCreate(Bundle bundle) => OnCreate(bundle);
		internal virtual void PerformStart() => OnStart();

		internal virtual void PerformResume()
		{
			if (Resumed)
				return;
			Resumed = true;
			OnResume();
			OnWindowFocusChanged(true);
		}

		internal virtual void PerformPause()
		{
			if (!Resumed)
				return;
			Resumed = false;
			OnPause();
		}

		internal void PerformStop() => OnStop();
		internal void PerformDestroy() => OnDestroy();
		internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
		internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
		internal void RequestPermissions(string[] permissions, int requestCode) =>
			OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => PackageManager.CheckPermission(p, PackageName)).ToArray());
	}

	public class Application : ContextWrapper
	{
		internal static readonly Application Instance = new Application();

		public Application()
		{
		}

		protected Application(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public static Context Context => Instance;

		public override Context ApplicationContext => Instance;
	}

	public abstract class Service : ContextWrapper
	{
		protected Service()
		{
		}

		protected Service(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public virtual void OnCreate()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

		public abstract IBinder OnBind(Intent intent);

		public void StartForeground(int id, Notification notification) => AndroidHost.Record("startForeground", id + " " + notification);

		public void StopForeground(bool removeNotification) => AndroidHost.Record("stopForeground", removeNotification.ToString());
	}

	public enum StartCommandResult
	{
		NotSticky = 2,
		Sticky = 1,
		RedeliverIntent = 3,
	}

	[Flags]
	public enum StartCommandFlags
	{
		None = 0,
		Redelivery = 1,
		Retry = 2,
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1,
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public string TaskAffinity { get; set; }
		public bool ResizeableActivity { get; set; }
		public string Name { get; set; }
		public bool HardwareAccelerated { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	public class ActionBar : Java.Lang.Object
	{
		public string Title { get; set; }
		public bool IsShowing { get; private set; } = true;
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public int Icon { get; private set; }

		public void SetIcon(int resId) => Icon = resId;

		public void SetIcon(Android.Graphics.Drawables.Drawable icon)
		{
		}

		public void Show() => IsShowing = true;

		public void Hide() => IsShowing = false;

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
	}

	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		readonly FrameLayout decor;
		bool created;

		public Dialog(Context context)
		{
			Context = context;
			decor = new FrameLayout(context);
		}

		public Dialog(Context context, int themeResId)
			: this(context)
		{
		}

		protected Dialog(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			decor = new FrameLayout(Application.Context);
		}

		public Context Context { get; }
		public Window Window { get; } = new Window();
		public bool IsShowing { get; private set; }
		public string Title { get; private set; }
		public event EventHandler CancelEvent;

		internal bool Cancelable { get; set; } = true;

		internal View ContentView => decor;

		public bool RequestWindowFeature(int featureId) => true;

		public void SetTitle(string title) => Title = title;

		public virtual void SetContentView(View view)
		{
			decor.RemoveAllViews();
			decor.AddView(view);
		}

		public void SetContentView(int layoutResId) => SetContentView(new LayoutInflater(Context).Inflate(layoutResId, null));

		public View FindViewById(int id) => decor.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		internal virtual void EnsureCreated()
		{
			if (created)
				return;
			created = true;
			OnCreate(null);
		}

		public virtual void Show()
		{
			EnsureCreated();
			if (IsShowing)
				return;
			IsShowing = true;
			lock (AndroidHost.ShownDialogs)
				AndroidHost.ShownDialogs.Add(this);
			decor.DispatchAttached(true);
		}

		public virtual void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			lock (AndroidHost.ShownDialogs)
				AndroidHost.ShownDialogs.Remove(this);
			decor.DispatchAttached(false);
		}

		public virtual void Cancel()
		{
			if (!Cancelable)
				return;
			if (IsShowing)
				CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}
	}

	public class AlertDialog : Dialog
	{
		readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
		LinearLayout layout;

		protected AlertDialog(Context context)
			: base(context)
		{
		}

		internal string Message { get; set; }
		internal View CustomView { get; set; }
		internal int IconId { get; set; }
		internal (string[] Items, EventHandler<DialogClickEventArgs> Handler) Items { get; set; }

		public Button GetButton(int whichButton)
		{
			EnsureCreated();
			return buttons.TryGetValue(whichButton, out Button button) ? button : null;
		}

		public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => AddButton(whichButton, text, handler);

		// The old form without a button type sets the positive button, as Android.
		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton((int)DialogButtonType.Positive, text, handler);

		public void SetMessage(string message) => Message = message;

		// The dialog's views: title, message, the custom view, the items, then the buttons (ids are the DialogButtonType values).
		internal override void EnsureCreated()
		{
			if (layout != null)
				return;
			layout = new LinearLayout(Context) { Orientation = Orientation.Vertical };
			if (Title != null)
				layout.AddView(new TextView(Context) { Text = Title });
			if (Message != null)
				layout.AddView(new TextView(Context) { Text = Message });
			if (CustomView != null)
				layout.AddView(CustomView);
			if (Items.Items != null)
			{
				for (int i = 0; i < Items.Items.Length; i++)
				{
					int which = i;
					var item = new TextView(Context) { Text = Items.Items[i], Clickable = true };
					item.Click += (sender, e) =>
					{
						Items.Handler?.Invoke(this, new DialogClickEventArgs(which));
						Dismiss();
					};
					layout.AddView(item);
				}
			}
			foreach (Button button in buttons.OrderByDescending(b => b.Key).Select(b => b.Value))
				layout.AddView(button);
			SetContentView(layout);
			base.EnsureCreated();
		}

		internal void AddButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			var button = new Button(Context) { Text = text, Id = which };
			button.Click += (sender, e) =>
			{
				handler?.Invoke(this, new DialogClickEventArgs(which));
				Dismiss();
			};
			buttons[which] = button;
			layout?.AddView(button);
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context)
			{
				dialog = new AlertDialog(context);
			}

			public Builder SetTitle(string title)
			{
				dialog.SetTitle(title);
				return this;
			}

			public Builder SetMessage(string message)
			{
				dialog.Message = message;
				return this;
			}

			public Builder SetIcon(int iconId)
			{
				dialog.IconId = iconId;
				return this;
			}

			public Builder SetView(View view)
			{
				dialog.CustomView = view;
				return this;
			}

			public Builder SetCancelable(bool cancelable)
			{
				dialog.Cancelable = cancelable;
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.AddButton((int)DialogButtonType.Positive, text, handler);
				return this;
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.AddButton((int)DialogButtonType.Negative, text, handler);
				return this;
			}

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.Items = (items, handler);
				return this;
			}

			public AlertDialog Create() => dialog;

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}

	public interface IDialogInterface : IJavaObject
	{
		void Cancel();
		void Dismiss();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public sealed class Notification : Java.Lang.Object
	{
		internal string ChannelId { get; set; }
		internal string Title { get; set; }
		internal string Text { get; set; }
		internal PendingIntent ContentIntent { get; set; }

		public override string ToString() => "Notification { channel=" + ChannelId + " title=" + Title + " text=" + Text + " }";
	}

	public sealed class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
		public string Description { get; set; }
		public NotificationVisibility LockscreenVisibility { get; set; }

		public void EnableLights(bool lights)
		{
		}

		public void EnableVibration(bool vibration)
		{
		}

		public void SetShowBadge(bool showBadge)
		{
		}

		public void SetBypassDnd(bool bypassDnd)
		{
		}

		public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes)
		{
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager();
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			lock (channels)
				channels[channel.Id] = channel;
		}

		public void Notify(int id, Notification notification) => AndroidHost.Record("notify", id + " " + notification);
	}

	public enum NotificationImportance
	{
		Default = 3,
		High = 4,
		Max = 5,
	}

	public enum NotificationVisibility
	{
		Public = 1,
		Private = 0,
	}

	public enum NotificationPriority
	{
		Default = 0,
		Max = 2,
	}

	[Flags]
	public enum NotificationDefaults
	{
		All = -1,
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
		Immutable = 67108864,
		Mutable = 33554432,
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		PendingIntent(Intent intent, bool broadcast)
		{
			Intent = intent;
			Broadcast = broadcast;
		}

		internal Intent Intent { get; }
		internal bool Broadcast { get; }

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent, false);

		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent, true);

		public void Cancel()
		{
		}

		public override string ToString() => (Broadcast ? "broadcast " : "activity ") + Intent;
	}

	public enum AlarmType
	{
		ElapsedRealtimeWakeup = 2,
	}

	public class AlarmManager : Java.Lang.Object
	{
		public const long IntervalDay = 86400000;

		internal static readonly AlarmManager Instance = new AlarmManager();

		// The alarms set and not cancelled; AndroidHost.FireAlarms goes off with them.
		internal readonly List<PendingIntent> Set = new List<PendingIntent>();

		public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
		{
			AndroidHost.Record("alarm", "repeating at " + triggerAtMillis + " every " + intervalMillis + " " + operation);
			lock (Set)
				Set.Add(operation);
		}

		public void Cancel(PendingIntent operation)
		{
			AndroidHost.Record("alarm", "cancel " + operation);
			lock (Set)
				Set.RemoveAll(p => p.Broadcast == operation.Broadcast && p.Intent.Component?.ClassName == operation.Intent.Component?.ClassName);
		}
	}

	public class ActivityManager : Java.Lang.Object
	{
		// One task a running activity, started by its intent.
		public IList<AppTask> AppTasks => AndroidHost.Activities.Select(a => new AppTask(a)).ToList();

		public void GetMemoryInfo(MemoryInfo outInfo) => outInfo.TotalMem = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;

		public class AppTask : Java.Lang.Object
		{
			readonly Activity activity;

			internal AppTask(Activity activity)
			{
				this.activity = activity;
				TaskInfo = new RecentTaskInfo(activity.Intent);
			}

			public RecentTaskInfo TaskInfo { get; }

			public void FinishAndRemoveTask() => activity.Finish();
		}

		public class RecentTaskInfo : Java.Lang.Object
		{
			internal RecentTaskInfo(Intent baseIntent)
			{
				BaseIntent = baseIntent;
			}

			public Intent BaseIntent { get; }
		}

		public class MemoryInfo : Java.Lang.Object
		{
			public long TotalMem { get; set; }
		}
	}
}
