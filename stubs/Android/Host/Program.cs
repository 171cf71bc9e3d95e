// Host program of the Android stand-in: does Android's part for the app and no more. It loads the app assembly,
// registers its resources (the aapt-made Resource class and Resources/), creates the activity marked MainLauncher and drives
// OnCreate/OnStart/OnResume, then prints the current screen as text after each typed command:
//   tap ID        tap the shown view of that id name (or text)
//   hold ID       a long press on it
//   type ID TEXT  type TEXT into that view
//   back          the back key
//   key TEXT      TEXT from a keyboard-wedge scanner (each key, then Enter)
//   touch ID X Y  a finger's touch at X, Y of that view (where a tap's place matters: the document scanner's confirm)
//   screen        print the screen again (once the app's background work has shown something)
//   gps LAT LON [SPEED]  a fix of the device's GPS (LocationManager.SetLocation; speed in m/s, default 0)
//   broadcast ACTION [NAME=VALUE ...]  a system broadcast with its extras (true/false are booleans)
//   alarm         the alarms the app set go off
//   quit
// --url URL starts the app as a link does (a VIEW intent with that URL).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;

namespace AndroidHost
{
	static class Program
	{
		static int Main(string[] args)
		{
			string appPath = Option(args, "--app") ?? Path.Combine(AppContext.BaseDirectory, "TorreRix.AndroidMobile.dll");
			Assembly app = Assembly.LoadFrom(appPath);
			string resources = Option(args, "--res") ?? Path.Combine(Path.GetDirectoryName(appPath), "Resources");
			if (Option(args, "--sdcard") is string sdcard)
				Android.App.AndroidHost.ExternalStorageDirectory = sdcard;

			Type resourceClass = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.DeclaringType == null && t.GetNestedType("Layout") != null);
			if (resourceClass == null)
			{
				Console.Error.WriteLine("No Resource class in " + appPath);
				return 1;
			}
			Android.App.AndroidHost.RegisterResources(resourceClass, resources);
			string manifest = Path.Combine(Path.GetDirectoryName(appPath), "AndroidManifest.xml");
			if (File.Exists(manifest))
				Android.App.AndroidHost.ReadManifest(manifest);

			Type launcher = Android.App.AndroidHost.FindMainLauncher(app);
			if (launcher == null)
			{
				Console.Error.WriteLine("No [Activity(MainLauncher = true)] in " + appPath);
				return 1;
			}

			int seen = 0;
			Android.App.AndroidHost.Launch(launcher, Option(args, "--url") is string url ? new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(url)) : null);
			Show(ref seen);

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				if (words[0] == "quit")
					return 0;
				if (!Run(words))
				{
					Console.WriteLine("commands: tap ID | hold ID | type ID TEXT | back | key TEXT | touch ID X Y | screen | gps LAT LON [SPEED] | broadcast ACTION [NAME=VALUE ...] | alarm | quit");
					continue;
				}
				Show(ref seen);
				if (Android.App.AndroidHost.Killed || Android.App.AndroidHost.CurrentActivity == null)
					return 0;
			}
			return 0;
		}

		// One command; an exception of the app is printed, the host goes on.
		static bool Run(string[] words)
		{
			try
			{
				switch (words[0])
				{
					case "back":
						Android.App.AndroidHost.Back();
						return true;
					case "screen":
						return true;
					case "tap" when words.Length >= 2:
						Console.WriteLine(Android.App.AndroidHost.Tap(string.Join(" ", words.Skip(1))));
						return true;
					case "hold" when words.Length >= 2:
						Console.WriteLine(Android.App.AndroidHost.Hold(string.Join(" ", words.Skip(1))));
						return true;
					case "type" when words.Length >= 2:
						Console.WriteLine(Android.App.AndroidHost.Type(words[1], words.Length > 2 ? words[2] : ""));
						return true;
					case "touch" when words.Length == 3 && words[2].Split(' ') is { Length: 2 } at:
						Console.WriteLine(Android.App.AndroidHost.Touch(words[1], float.Parse(at[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(at[1], System.Globalization.CultureInfo.InvariantCulture)));
						return true;
					case "key" when words.Length >= 2:
						Android.App.AndroidHost.Keys(string.Join(" ", words.Skip(1)));
						return true;
					case "gps" when words.Length >= 3:
						double[] fix = string.Join(" ", words.Skip(1)).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => double.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
						Android.Locations.LocationManager.SetLocation(fix[0], fix[1], speed: fix.Length > 2 ? (float)fix[2] : 0);
						return true;
					case "broadcast" when words.Length >= 2:
						var intent = new Android.Content.Intent(words[1]);
						foreach (string[] extra in words.Skip(2).SelectMany(w => w.Split(' ')).Select(w => w.Split('=', 2)).Where(e => e.Length == 2))
							if (bool.TryParse(extra[1], out bool flag)) intent.PutExtra(extra[0], flag); else intent.PutExtra(extra[0], extra[1]);
						Android.App.AndroidHost.SendBroadcast(Application.Context, intent);
						return true;
					case "alarm":
						Android.App.AndroidHost.FireAlarms();
						return true;
					default:
						return false;
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine("! " + exception);
				return true;
			}
		}

		// Waits until the UI thread is idle, prints what the app asked of the system since last time, then the screen.
		static void Show(ref int seen)
		{
			Android.App.AndroidHost.WaitForIdle(500);
			var records = Android.App.AndroidHost.Records;
			foreach (string record in records.Skip(seen))
				Console.WriteLine("> " + record);
			seen = records.Count;
			Console.Write(Android.App.AndroidHost.DescribeScreen());
		}

		static string Option(string[] args, string name)
		{
			int i = Array.IndexOf(args, name);
			return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
		}
	}
}
