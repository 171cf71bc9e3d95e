// Stand-in of the Android host (Mono.Android): Android.OS — one UI thread with its message queue, bundles, build info.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	// A looper runs the actions posted to it, in order, on its own thread.
	public class Looper : Java.Lang.Object
	{
		[ThreadStatic]
		static Looper current;
		static Looper mainLooper;
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		Thread thread;

		public static Looper MainLooper
		{
			get
			{
				lock (typeof(Looper))
				{
					if (mainLooper == null)
					{
						mainLooper = new Looper();
						mainLooper.thread = new Thread(mainLooper.Loop) { IsBackground = true, Name = "main" };
						mainLooper.thread.Start();
					}
					return mainLooper;
				}
			}
		}

		public static Looper MyLooper() => current;

		public Thread Thread => thread;

		public bool IsCurrentThread => current == this;

		internal void Enqueue(Action action) => queue.Add(action);

		// True once the queue holds nothing more to run (the host prints the screen then).
		public bool IsIdle => queue.Count == 0 && !running;

		volatile bool running;

		void Loop()
		{
			current = this;
			foreach (Action action in queue.GetConsumingEnumerable())
			{
				running = true;
				try
				{
					action();
				}
				catch (System.Exception exception)
				{
					Android.Runtime.AndroidEnvironment.Raise(exception);
				}
				finally
				{
					running = queue.Count > 0;
				}
			}
		}
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler()
			: this(Looper.MyLooper() ?? Looper.MainLooper)
		{
		}

		public Handler(Looper looper)
		{
			this.looper = looper ?? Looper.MainLooper;
		}

		public Looper Looper => looper;

		public bool Post(Action action)
		{
			looper.Enqueue(action);
			return true;
		}

		public bool PostDelayed(Action action, long delayMillis)
		{
			if (delayMillis <= 0)
				return Post(action);
			Timer timer = null;
			timer = new Timer(_ =>
			{
				timer.Dispose();
				looper.Enqueue(action);
			});
			timer.Change(delayMillis, Timeout.Infinite);
			return true;
		}
	}

	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Bundle()
		{
		}

		internal Dictionary<string, object> Values => values;

		internal void Put(string key, object value) => values[key] = value;

		public bool GetBoolean(string key) => values.TryGetValue(key, out object value) && value is bool b && b;

	}

	public interface IBinder : IJavaObject
	{
	}

	public class Binder : Java.Lang.Object, IBinder
	{
	}

	public static class Build
	{
		public static string Serial { get; set; } = "STANDIN0001";
		public static string Product { get; set; } = "standin";
		public static string Manufacturer { get; set; } = "standin";
		public static string Device { get; set; } = "standin";
		public static string Model { get; set; } = "Android host stand-in";

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.R;
			public static string Release { get; set; } = "11";
		}

		public static class VERSION_CODES
		{
			public const BuildVersionCodes Q = BuildVersionCodes.Q;
			public const BuildVersionCodes R = BuildVersionCodes.R;
			public const BuildVersionCodes S = BuildVersionCodes.S;
			public const BuildVersionCodes O = BuildVersionCodes.O;
			public const BuildVersionCodes M = BuildVersionCodes.M;
			public const BuildVersionCodes Lollipop = BuildVersionCodes.Lollipop;
		}
	}

	public enum BuildVersionCodes
	{
		JellyBeanMr1 = 17,
		Kitkat = 19,
		Lollipop = 21,
		M = 23,
		N = 24,
		O = 26,
		Q = 29,
		R = 30,
		S = 31,
	}

	public static class Process
	{
		public static int MyPid() => System.Environment.ProcessId;

		// The host's process: the app asked to end it.
		public static void KillProcess(int pid)
		{
			Android.App.AndroidHost.Record("process", "kill " + pid);
			Android.App.AndroidHost.Killed = true;
		}
	}

	public static class Environment
	{
		public const string DirectoryPictures = "Pictures";

		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Android.App.AndroidHost.ExternalStorageDirectory);
	}

	public static class SystemClock
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		public static long ElapsedRealtime() => clock.ElapsedMilliseconds;
	}

	public class OperationCanceledException : Java.Lang.RuntimeException
	{
	}

	public class PowerManager : Java.Lang.Object
	{
		public bool IsIgnoringBatteryOptimizations(string packageName) => true;
	}

	public class Vibrator : Java.Lang.Object
	{
		public virtual bool HasVibrator => true;

		public void Vibrate(long milliseconds) => Android.App.AndroidHost.Record("vibrate", milliseconds.ToString());

		public void Vibrate(VibrationEffect effect) => Android.App.AndroidHost.Record("vibrate", effect.Milliseconds.ToString());
	}

	public class VibratorManager : Java.Lang.Object
	{
		public Vibrator DefaultVibrator { get; } = new Vibrator();
	}

	public class VibrationEffect : Java.Lang.Object
	{
		public const int DefaultAmplitude = -1;

		internal long Milliseconds { get; private set; }

		public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect { Milliseconds = milliseconds };
	}

	public sealed class StrictMode : Java.Lang.Object
	{
		public static void SetThreadPolicy(ThreadPolicy policy)
		{
		}

		public static void SetVmPolicy(VmPolicy policy)
		{
		}

		public sealed class ThreadPolicy : Java.Lang.Object
		{
			public sealed class Builder : Java.Lang.Object
			{
				public Builder DetectAll() => this;
				public Builder PermitAll() => this;
				public ThreadPolicy Build() => new ThreadPolicy();
			}
		}

		public sealed class VmPolicy : Java.Lang.Object
		{
			public sealed class Builder : Java.Lang.Object
			{
				public Builder DetectAll() => this;
				public VmPolicy Build() => new VmPolicy();
			}
		}
	}
}
