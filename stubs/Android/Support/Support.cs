// Stand-in of the Android host (Android Support libraries): fragment activity, fragments swapped by the fragment manager,
// notification builders (notifications are recorded), permission helpers, file provider.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
	public class FragmentActivity : Activity
	{
		FragmentManager fragmentManager;

		public FragmentActivity()
		{
		}

		protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public FragmentManager SupportFragmentManager => fragmentManager ??= new FragmentManager(this);

		// Back pops the fragment back stack first.
		public override void OnBackPressed()
		{
			if (SupportFragmentManager.PopBackStackImmediate())
				return;
			base.OnBackPressed();
		}

		internal override void PerformResume()
		{
			bool wasResumed = Resumed;
			base.PerformResume();
			if (!wasResumed)
				SupportFragmentManager.DispatchResume();
		}

		internal override void PerformPause()
		{
			bool wasResumed = Resumed;
			base.PerformPause();
			if (wasResumed)
				SupportFragmentManager.DispatchPause();
		}
	}

	public class Fragment : Java.Lang.Object
	{
		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public FragmentActivity Activity { get; internal set; }
		public Context Context => Activity;
		public bool RetainInstance { get; set; }
		public View View { get; internal set; }
		public string Tag { get; internal set; }
		public int Id { get; internal set; }
		public bool IsAdded => Activity != null;
		public bool IsResumed { get; internal set; }
		public Android.App.Application Application => Android.App.Application.Instance;
		internal bool Created { get; set; }

		public virtual void OnAttach(Context context)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnViewCreated(View view, Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnDetach()
		{
		}
	}

	// A fragment shown in a dialog of its own: Show adds it with no container, the dialog made by OnCreateDialog
	// gets its view as content and shows once the fragment has started; Dismiss (or cancelling the dialog) removes it.
	public class DialogFragment : Fragment
	{
		bool cancelable = true;
		FragmentManager shownBy;

		public DialogFragment()
		{
		}

		protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Dialog Dialog { get; private set; }

		public bool Cancelable
		{
			get => cancelable;
			set
			{
				cancelable = value;
				if (Dialog != null)
					Dialog.Cancelable = value;
			}
		}

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

		public void Show(FragmentManager manager, string tag)
		{
			shownBy = manager;
			manager.BeginTransaction().Add(0, this, tag).Commit();
		}

		// Queued after the Show's transaction, so it also takes away a dialog whose showing is still queued.
		public void Dismiss()
		{
			DismissDialog();
			(shownBy ?? Activity?.SupportFragmentManager)?.BeginTransaction().Remove(this).Commit();
		}

		internal void CreateDialog()
		{
			Dialog = OnCreateDialog(null);
			Dialog.Cancelable = cancelable;
			Dialog.CancelEvent += (sender, e) => Activity?.SupportFragmentManager.BeginTransaction().Remove(this).Commit();
		}

		internal void ShowDialog()
		{
			if (View != null)
				Dialog.SetContentView(View);
			Dialog.Show();
		}

		internal void DismissDialog() => Dialog?.Dismiss();
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		readonly List<(int ContainerId, Fragment Fragment)> added = new List<(int, Fragment)>();
		readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
		readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener>();

		internal FragmentManager(FragmentActivity activity)
		{
			this.activity = activity;
		}

		public int BackStackEntryCount => backStack.Count;

		public IList<Fragment> Fragments => added.Select(a => a.Fragment).ToList();

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		public Fragment FindFragmentById(int id) => added.LastOrDefault(a => a.ContainerId == id || a.Fragment.Id == id).Fragment;

		public void AddOnBackStackChangedListener(IOnBackStackChangedListener listener) => listeners.Add(listener);

		public void PopBackStack() => new Handler(Looper.MainLooper).Post(() => PopBackStackImmediate());

		// Undoes the last transaction put on the back stack.
		public bool PopBackStackImmediate()
		{
			if (backStack.Count == 0)
				return false;
			FragmentTransaction last = backStack[backStack.Count - 1];
			backStack.RemoveAt(backStack.Count - 1);
			last.Reverse();
			BackStackChanged();
			return true;
		}

		void BackStackChanged()
		{
			foreach (IOnBackStackChangedListener listener in listeners.ToList())
				listener.OnBackStackChanged();
		}

		internal void Execute(FragmentTransaction transaction)
		{
			transaction.Run();
			if (transaction.AddedToBackStack)
			{
				backStack.Add(transaction);
				BackStackChanged();
			}
		}

		internal IEnumerable<Fragment> InContainer(int containerId) => added.Where(a => a.ContainerId == containerId).Select(a => a.Fragment).ToList();

		// A fragment's life up to resumed: attach, create, its view put into the container, start, resume.
		internal void AddFragment(int containerId, Fragment fragment, string tag)
		{
			if (tag != null)
				fragment.Tag = tag;
			fragment.Id = containerId;
			added.Add((containerId, fragment));
			fragment.Activity = activity;
			fragment.OnAttach(activity);
			if (!fragment.Created || !fragment.RetainInstance)
			{
				fragment.Created = true;
				fragment.OnCreate(null);
			}
			(fragment as DialogFragment)?.CreateDialog();
			ViewGroup container = containerId == 0 ? null : activity.FindViewById(containerId) as ViewGroup;
			View view = fragment.OnCreateView(activity.LayoutInflater, container, null);
			fragment.View = view;
			if (view != null)
			{
				if (view.Parent is ViewGroup parent)
					parent.RemoveView(view);
				container?.AddView(view);
				fragment.OnViewCreated(view, null);
			}
			fragment.OnStart();
			(fragment as DialogFragment)?.ShowDialog();
			if (activity.Resumed)
			{
				fragment.IsResumed = true;
				fragment.OnResume();
			}
		}

		internal void RemoveFragment(Fragment fragment)
		{
			int index = added.FindIndex(a => a.Fragment == fragment);
			if (index < 0)
				return;
			added.RemoveAt(index);
			if (fragment.IsResumed)
			{
				fragment.IsResumed = false;
				fragment.OnPause();
			}
			fragment.OnStop();
			(fragment as DialogFragment)?.DismissDialog();
			if (fragment.View?.Parent is ViewGroup parent)
				parent.RemoveView(fragment.View);
			fragment.OnDestroyView();
			if (!fragment.RetainInstance)
				fragment.OnDestroy();
			fragment.OnDetach();
			fragment.Activity = null;
		}

		internal void DispatchResume()
		{
			foreach (Fragment fragment in Fragments.Where(f => !f.IsResumed))
			{
				fragment.IsResumed = true;
				fragment.OnResume();
			}
		}

		internal void DispatchPause()
		{
			foreach (Fragment fragment in Fragments.Where(f => f.IsResumed))
			{
				fragment.IsResumed = false;
				fragment.OnPause();
			}
		}

		public interface IOnBackStackChangedListener : IJavaObject
		{
			void OnBackStackChanged();
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<(string Op, int ContainerId, Fragment Fragment, string Tag)> ops = new List<(string, int, Fragment, string)>();
		readonly List<(int ContainerId, Fragment Fragment)> removed = new List<(int, Fragment)>();
		bool committed;

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		internal bool AddedToBackStack { get; private set; }
		internal int[] Animations { get; private set; }

		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op("add", containerViewId, fragment, tag);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op("replace", containerViewId, fragment, tag);

		public FragmentTransaction Remove(Fragment fragment) => Op("remove", 0, fragment, null);

		public FragmentTransaction AddToBackStack(string name)
		{
			AddedToBackStack = true;
			return this;
		}

		public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit)
		{
			Animations = new[] { enter, exit, popEnter, popExit };
			return this;
		}

		public FragmentTransaction SetCustomAnimations(int enter, int exit) => SetCustomAnimations(enter, exit, 0, 0);

		FragmentTransaction Op(string op, int containerId, Fragment fragment, string tag)
		{
			ops.Add((op, containerId, fragment, tag));
			return this;
		}

		// Commit runs the transaction on the UI thread's next turn, as Android does.
		public int Commit()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException("commit already called");
			committed = true;
			new Handler(Looper.MainLooper).Post(() => manager.Execute(this));
			return 0;
		}

		public int CommitAllowingStateLoss() => Commit();

		internal void Run()
		{
			foreach (var op in ops)
			{
				switch (op.Op)
				{
					case "add":
						manager.AddFragment(op.ContainerId, op.Fragment, op.Tag);
						break;
					case "replace":
						foreach (Fragment old in manager.InContainer(op.ContainerId))
						{
							removed.Add((op.ContainerId, old));
							manager.RemoveFragment(old);
						}
						manager.AddFragment(op.ContainerId, op.Fragment, op.Tag);
						break;
					case "remove":
						removed.Add((op.Fragment.Id, op.Fragment));
						manager.RemoveFragment(op.Fragment);
						break;
				}
			}
		}

		// Popped from the back stack: the fragments it added go, the ones it removed come back.
		internal void Reverse()
		{
			foreach (var op in Enumerable.Reverse(ops))
			{
				if (op.Op != "remove")
					manager.RemoveFragment(op.Fragment);
			}
			foreach (var old in removed)
				manager.AddFragment(old.ContainerId, old.Fragment, old.Fragment.Tag);
		}
	}

	public static class ActivityCompat
	{
		public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
		{
			AndroidHost.Record("requestPermissions", string.Join(",", permissions));
			new Handler(Looper.MainLooper).Post(() => activity.RequestPermissions(permissions, requestCode));
		}

		public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
	}

	public class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityMax = 2;
		public const int DefaultAll = -1;
		public const int BadgeIconSmall = 1;

		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification();

			public Builder(Context context, string channelId)
			{
				notification.ChannelId = channelId;
			}

			public Builder SetContentTitle(string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetContentText(string text)
			{
				notification.Text = text;
				return this;
			}

			public Builder SetContentIntent(PendingIntent intent)
			{
				notification.ContentIntent = intent;
				return this;
			}

			public Builder SetChannelId(string channelId)
			{
				notification.ChannelId = channelId;
				return this;
			}

			public Builder SetSmallIcon(int icon) => this;
			public Builder SetPriority(int priority) => this;
			public Builder SetDefaults(int defaults) => this;
			public Builder SetAutoCancel(bool autoCancel) => this;
			public Builder SetTicker(string tickerText) => this;
			public Builder SetStyle(Style style) => this;
			public Builder SetBadgeIconType(int icon) => this;
			public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;
			public Builder SetSound(Android.Net.Uri sound) => this;
			public Builder SetOngoing(bool ongoing) => this;

			public Notification Build() => notification;
		}

		public abstract class Style : Java.Lang.Object
		{
		}

		public class BigTextStyle : Style
		{
			public BigTextStyle BigText(string cs) => this;

			public BigTextStyle SetBigContentTitle(string title) => this;
		}
	}

	public class NotificationManagerCompat : Java.Lang.Object
	{
		public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

		public void Notify(int id, Notification notification) => NotificationManager.Instance.Notify(id, notification);
	}
}

namespace Android.Support.V4.Content
{
	public static class ContextCompat
	{
		public static Permission CheckSelfPermission(Context context, string permission) => AndroidHost.PackageManager.CheckPermission(permission, context.PackageName);
	}

	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
			Android.Net.Uri.Parse("content://" + authority + "/files" + file.AbsolutePath);
	}
}

namespace Android.Support.V7.Widget
{
	public class RecyclerView : ViewGroup
	{
		public RecyclerView(Context context)
			: base(context)
		{
		}

		public RecyclerView(Context context, Android.Util.IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		readonly RecycledViewPool pool = new RecycledViewPool();

		public RecycledViewPool GetRecycledViewPool() => pool;

		public class RecycledViewPool : Java.Lang.Object
		{
			public void Clear()
			{
			}
		}
	}
}
