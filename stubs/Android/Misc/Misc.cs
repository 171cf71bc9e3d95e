// Stand-in of the Android host (Mono.Android): package manager, permissions, net, text, location, media, hardware, NFC,
// providers, speech, web view, preferences — what the app calls, with the device's answers made by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessBackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";
			public const string Camera = "android.permission.CAMERA";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}

namespace Android.Content.PM
{
	public enum Permission
	{
		Granted = 0,
		Denied = -1,
	}

	[Flags]
	public enum ConfigChanges
	{
		Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128,
		ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096, LayoutDirection = 8192,
		ColorMode = 16384, FontScale = 1073741824,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		MatchDefaultOnly = 65536,
	}

	public enum ComponentEnabledState
	{
		Default = 0,
		Enabled = 1,
		Disabled = 2,
	}

	[Flags]
	public enum ComponentEnableOption
	{
		DontKillApp = 1,
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
		public long LongVersionCode => VersionCode;
	}

	public class ResolveInfo : Java.Lang.Object
	{
	}

	// The host's device: the permissions the manifest asks for are granted, the camera flash is there, no other app is installed.
	public class PackageManager : Java.Lang.Object
	{
		public const string FeatureCameraFlash = "android.hardware.camera.flash";

		internal static string VersionName { get; set; } = "1.0";
		internal static int VersionCode { get; set; } = 1;
		internal static List<string> Permissions { get; set; }

		internal Permission CheckPermission(string permName, string pkgName) => Permissions == null || Permissions.Contains(permName) ? Permission.Granted : Permission.Denied;

		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != AndroidHost.PackageName)
				throw new NameNotFoundException(packageName);
			return new PackageInfo { PackageName = packageName, VersionName = VersionName, VersionCode = VersionCode };
		}

		public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

		public Intent GetLaunchIntentForPackage(string packageName) =>
			packageName == AndroidHost.PackageName ? new Intent(Intent.ActionMain).SetPackage(packageName) : null;

		public bool CanRequestPackageInstalls() => true;

		public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();

		public void SetComponentEnabledSetting(ComponentName componentName, ComponentEnabledState newState, ComponentEnableOption flags) =>
			AndroidHost.Record("component", componentName + " " + newState);

		public bool HasSystemFeature(string name) => name == FeatureCameraFlash;

		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException(string name)
				: base(name)
			{
			}
		}
	}
}

namespace Android.Util
{
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException(string message)
			: base(message)
		{
		}
	}

}

namespace Android.Content
{
	public partial class Intent
	{
		public const string ActionMain = "android.intent.action.MAIN";
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		readonly System.Uri uri;

		Uri(string text)
		{
			this.text = text;
			System.Uri.TryCreate(text, UriKind.Absolute, out uri);
		}

		public static Uri Parse(string uriString) => new Uri(uriString);

		public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

		public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

		public string Scheme => uri?.Scheme ?? (text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null);
		public string Authority => uri?.Authority;
		public string Path => uri == null ? text : System.Uri.UnescapeDataString(uri.AbsolutePath);

		public override string ToString() => text;
	}

	public enum TransportType
	{
		Cellular = 0,
		Wifi = 1,
	}

	public class Network : Java.Lang.Object
	{
	}

	public class NetworkCapabilities : Java.Lang.Object
	{
		public bool HasTransport(TransportType transportType) => transportType == TransportType.Wifi;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected => true;
	}

	// The host's network: one Wi-Fi link, always up.
	public class ConnectivityManager : Java.Lang.Object
	{
		public Network ActiveNetwork { get; } = new Network();

		public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();

		public NetworkCapabilities GetNetworkCapabilities(Network network) => network == null ? null : new NetworkCapabilities();
	}
}

namespace Android.Net.Wifi
{
	public class WifiManager : Java.Lang.Object
	{
		public WifiInfo ConnectionInfo { get; } = new WifiInfo();
	}

	public class WifiInfo : Java.Lang.Object
	{
		public string MacAddress => "02:00:00:00:00:00";
	}
}

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		ClassDatetime = 4,
		NumberFlagSigned = 4096,
		NumberFlagDecimal = 8192,
		TextFlagMultiLine = 131072,
		TextVariationPassword = 128,
	}

	public interface ISpanned : Java.Lang.ICharSequence
	{
	}

	// A text without spans; a view whose whole text is set hands its filters an empty one as the destination, as Android does.
	public sealed class SpannedString : Java.Lang.Object, ISpanned
	{
		readonly string text;

		public SpannedString(string text)
		{
			this.text = text ?? "";
		}

		public override string ToString() => text;
	}

	public interface IInputFilter : IJavaObject
	{
		Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
	}

	public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
	{
		public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			string text = source.ToString().Substring(start, end - start);
			string upper = text.ToUpperInvariant();
			return upper == text ? null : new Java.Lang.String(upper);
		}
	}

	public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		readonly int max;

		public InputFilterLengthFilter(int max)
		{
			this.max = max;
		}

		// The stand-in's text views filter their whole text at once (no destination), so what passes is the first max characters.
		public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			int keep = max - ((dest?.ToString().Length ?? 0) - (dend - dstart));
			if (keep >= end - start)
				return null;
			return new Java.Lang.String(keep <= 0 ? "" : source.ToString().Substring(start, keep));
		}
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
		}

		public IEnumerable<char> Text { get; }
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : IJavaObject
	{
	}

	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod();
	}
}

namespace Android.Locations
{
	public enum Availability
	{
		OutOfService = 0,
		TemporarilyUnavailable = 1,
		Available = 2,
	}

	public enum GpsEvent
	{
		Started = 1,
		Stopped = 2,
		FirstFix = 3,
		SatelliteStatus = 4,
	}

	public class Location : Java.Lang.Object
	{
		public Location(string provider)
		{
			Provider = provider;
		}

		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public bool HasBearing => Bearing != 0;
		public float Bearing { get; set; }
		public bool HasAccuracy => Accuracy != 0;
		public float Accuracy { get; set; }
		public bool HasAltitude => Altitude != 0;
		public double Altitude { get; set; }
		public bool HasSpeed { get; private set; }
		public float Speed { get => speed; set { speed = value; HasSpeed = true; } }
		float speed;
		public long Time { get; set; }
	}

	public class Criteria : Java.Lang.Object
	{
	}

	public class LocationProvider : Java.Lang.Object
	{
		internal LocationProvider(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public interface ILocationListener : IJavaObject
	{
		void OnLocationChanged(Location location);
		void OnProviderDisabled(string provider);
		void OnProviderEnabled(string provider);
		void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
	}

	public sealed class GpsSatellite : Java.Lang.Object
	{
		internal GpsSatellite(bool usedInFix)
		{
			used = usedInFix;
		}

		readonly bool used;

		public bool UsedInFix() => used;
	}

	public sealed class GpsStatus : Java.Lang.Object
	{
		internal GpsStatus(IEnumerable<GpsSatellite> satellites)
		{
			Satellites = new SatelliteList(satellites.ToList());
		}

		public SatelliteList Satellites { get; }

		public interface IListener : IJavaObject
		{
			void OnGpsStatusChanged([GeneratedEnum] GpsEvent e);
		}

		public sealed class SatelliteList : Java.Lang.Object
		{
			readonly List<GpsSatellite> satellites;

			internal SatelliteList(List<GpsSatellite> satellites)
			{
				this.satellites = satellites;
			}

			public Java.Util.IIterator Iterator() => new Java.Util.ListIterator(satellites.Cast<Java.Lang.Object>().ToList());
		}
	}

	public sealed class GnssStatus : Java.Lang.Object
	{
		readonly bool[] used;

		internal GnssStatus(bool[] used)
		{
			this.used = used;
		}

		public int SatelliteCount => used.Length;

		public bool UsedInFix(int satelliteIndex) => used[satelliteIndex];

		public abstract class Callback : Java.Lang.Object
		{
			public virtual void OnStarted()
			{
			}

			public virtual void OnStopped()
			{
			}

			public virtual void OnSatelliteStatusChanged(GnssStatus status)
			{
			}
		}
	}

	// The host's GPS: the position the host (or a test) sets reaches every listener, with the satellites it says are in the fix.
	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";

		internal static readonly LocationManager Instance = new LocationManager();

		readonly List<ILocationListener> listeners = new List<ILocationListener>();
		readonly List<GnssStatus.Callback> gnssCallbacks = new List<GnssStatus.Callback>();
		readonly List<GpsStatus.IListener> gpsListeners = new List<GpsStatus.IListener>();
		Location last;
		int satellitesInFix = 8;

		public IList<string> AllProviders => new List<string> { GpsProvider, NetworkProvider };

		public bool IsProviderEnabled(string provider) => AllProviders.Contains(provider);

		public LocationProvider GetProvider(string name) => IsProviderEnabled(name) ? new LocationProvider(name) : null;

		public string GetBestProvider(Criteria criteria, bool enabledOnly) => GpsProvider;

		public Location GetLastKnownLocation(string provider) => last;

		public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
		{
			lock (listeners)
			{
				if (!listeners.Contains(listener))
					listeners.Add(listener);
			}
		}

		public void RemoveUpdates(ILocationListener listener)
		{
			lock (listeners)
				listeners.Remove(listener);
		}

		public bool RegisterGnssStatusCallback(GnssStatus.Callback callback) => RegisterGnssStatusCallback(callback, null);

		public bool RegisterGnssStatusCallback(GnssStatus.Callback callback, Handler handler)
		{
			lock (gnssCallbacks)
				gnssCallbacks.Add(callback);
			new Handler(Looper.MainLooper).Post(callback.OnStarted);
			return true;
		}

		public bool AddGpsStatusListener(GpsStatus.IListener listener)
		{
			lock (gpsListeners)
				gpsListeners.Add(listener);
			return true;
		}

		public GpsStatus GetGpsStatus(GpsStatus status) => new GpsStatus(Enumerable.Range(0, satellitesInFix).Select(_ => new GpsSatellite(true)));

		// A new position from the host's GPS.
		public static void SetLocation(double latitude, double longitude, float accuracy = 5, int satellites = 8, float speed = 0)
		{
			LocationManager manager = Instance;
			var location = new Location(GpsProvider) { Latitude = latitude, Longitude = longitude, Accuracy = accuracy, Speed = speed, Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
			manager.last = location;
			manager.satellitesInFix = satellites;
			List<ILocationListener> targets;
			lock (manager.listeners)
				targets = manager.listeners.ToList();
			List<GnssStatus.Callback> callbacks;
			lock (manager.gnssCallbacks)
				callbacks = manager.gnssCallbacks.ToList();
			List<GpsStatus.IListener> gps;
			lock (manager.gpsListeners)
				gps = manager.gpsListeners.ToList();
			new Handler(Looper.MainLooper).Post(() =>
			{
				foreach (GnssStatus.Callback callback in callbacks)
					callback.OnSatelliteStatusChanged(new GnssStatus(Enumerable.Repeat(true, satellites).ToArray()));
				foreach (GpsStatus.IListener listener in gps)
					listener.OnGpsStatusChanged(GpsEvent.SatelliteStatus);
				foreach (ILocationListener listener in targets)
					listener.OnLocationChanged(location);
			});
		}
	}
}

namespace Java.Util
{
	public interface IIterator : IJavaObject
	{
		bool HasNext { get; }
		Java.Lang.Object Next();
	}

	sealed class ListIterator : Java.Lang.Object, IIterator
	{
		readonly IList<Java.Lang.Object> items;
		int next;

		internal ListIterator(IList<Java.Lang.Object> items)
		{
			this.items = items;
		}

		public bool HasNext => next < items.Count;

		public Java.Lang.Object Next() => items[next++];
	}
}

namespace Android.Media
{
	// EXIF orientations.
	public enum Orientation
	{
		Undefined = 0,
		Normal = 1,
		Rotate180 = 3,
		Rotate90 = 6,
		Rotate270 = 8,
	}

	public enum Stream
	{
		Music = 3,
	}

	public enum AudioTrackMode
	{
		Static = 0,
		Stream = 1,
	}

	[Flags]
	public enum ChannelOut
	{
		Mono = 4,
	}

	public enum Encoding
	{
		Pcm16bit = 2,
		Pcm8bit = 3,
	}

	public enum AudioUsageKind
	{
		Media = 1,
	}

	public enum AudioContentType
	{
		Sonification = 4,
	}

	public enum Tone
	{
		CdmaPip = 35,
		CdmaPressholdkeyLite = 41,
	}

	public class AudioAttributes : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			public Builder SetUsage(AudioUsageKind usage) => this;
			public Builder SetContentType(AudioContentType contentType) => this;
			public Builder SetLegacyStreamType(Stream streamType) => this;
			public AudioAttributes Build() => new AudioAttributes();
		}
	}

	public class AudioFormat : Java.Lang.Object
	{
		public int SampleRate { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly AudioFormat format = new AudioFormat();

			public Builder SetEncoding(Encoding encoding) => this;
			public Builder SetChannelMask(ChannelOut channelMask) => this;

			public Builder SetSampleRate(int sampleRate)
			{
				format.SampleRate = sampleRate;
				return this;
			}

			public AudioFormat Build() => format;
		}
	}

	// The host has no loudspeaker: what is played is recorded.
	public class AudioTrack : Java.Lang.Object
	{
		public static float MaxVolume => 1f;

		public void Release()
		{
		}

		public AudioTrack(Stream streamType, int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode)
		{
		}

		AudioTrack()
		{
		}

		public int SetVolume(float gain) => 0;

		public int SetStereoVolume(float leftGain, float rightGain) => 0;

		public int SetPlaybackRate(int sampleRateInHz) => 0;

		public void Play()
		{
		}

		public int Write(byte[] audioData, int offsetInBytes, int sizeInBytes)
		{
			AndroidHost.Record("sound", sizeInBytes + " bytes");
			return sizeInBytes;
		}

		public int Write(short[] audioData, int offsetInShorts, int sizeInShorts)
		{
			AndroidHost.Record("sound", sizeInShorts * 2 + " bytes");
			return sizeInShorts;
		}

		public class Builder : Java.Lang.Object
		{
			public Builder SetAudioAttributes(AudioAttributes attributes) => this;
			public Builder SetAudioFormat(AudioFormat format) => this;
			public Builder SetBufferSizeInBytes(int bufferSizeInBytes) => this;
			public Builder SetTransferMode(AudioTrackMode mode) => this;
			public AudioTrack Build() => new AudioTrack();
		}
	}

	public class ToneGenerator : Java.Lang.Object
	{
		public ToneGenerator(Stream streamType, int volume)
		{
		}

		public bool StartTone(Tone toneType, int durationMs)
		{
			AndroidHost.Record("tone", toneType + " " + durationMs + " ms");
			return true;
		}
	}

	public class MediaPlayer : Java.Lang.Object
	{
		string source;

		public bool IsPlaying { get; private set; }

		public void SetDataSource(string path) => source = path;

		public void SetDataSource(Java.IO.FileDescriptor fd) => source = fd.Stream.Name;

		public void Prepare()
		{
			if (source == null)
				throw new Java.Lang.IllegalStateException("no data source");
		}

		public void SetVolume(float leftVolume, float rightVolume)
		{
		}

		public void Start()
		{
			IsPlaying = false;
			AndroidHost.Record("sound", source);
		}
	}

	// EXIF tags kept beside the photo (the stand-in writes no EXIF block into the JPEG).
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagArtist = "Artist";
		public const string TagUserComment = "UserComment";
		public const string TagCopyright = "Copyright";
		public const string TagOrientation = "Orientation";

		static readonly Dictionary<string, Dictionary<string, string>> tags = new Dictionary<string, Dictionary<string, string>>();
		readonly string filename;
		readonly Dictionary<string, string> pending;

		public ExifInterface(string filename)
		{
			this.filename = filename;
			lock (tags)
				pending = tags.TryGetValue(filename, out var saved) ? new Dictionary<string, string>(saved) : new Dictionary<string, string>();
		}

		public void SetAttribute(string tag, string value) => pending[tag] = value;

		string GetAttribute(string tag) => pending.TryGetValue(tag, out string value) ? value : null;

		public int GetAttributeInt(string tag, int defaultValue) => int.TryParse(GetAttribute(tag), out int value) ? value : defaultValue;

		public void SaveAttributes()
		{
			lock (tags)
				tags[filename] = new Dictionary<string, string>(pending);
		}
	}
}

namespace Android.Hardware
{
	// The host's camera: one, at the back; while it previews, its frames (NV21, PreviewSize) show the photo file the host
	// holds (AndroidHost.CameraPictureFile), none without one; a picture taken is that file, handed to the JPEG callback;
	// the torch switches.
	public class Camera : Java.Lang.Object
	{
		Parameters parameters = new Parameters();

		public static int NumberOfCameras => 1;

		public static Camera Open() => new Camera();

		public static Camera Open(int cameraId) => new Camera();

		public void SetPreviewTexture(Android.Graphics.SurfaceTexture surfaceTexture)
		{
		}

		IPreviewCallback previewCallback;
		System.Threading.Timer preview;

		public void SetPreviewCallbackWithBuffer(IPreviewCallback cb)
		{
			previewCallback = cb;
		}

		// The photo file as one NV21 frame of the preview size (nearest pixel; Y plane, then V/U pairs).
		byte[] PreviewFrame(string file)
		{
			var picture = Android.Graphics.BitmapFactory.DecodeFile(file);
			int width = parameters.PreviewSize.Width, height = parameters.PreviewSize.Height;
			var frame = new byte[width * height * 3 / 2];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int argb = picture.GetPixel(x * picture.Width / width, y * picture.Height / height);
					int r = (argb >> 16) & 0xff, g = (argb >> 8) & 0xff, b = argb & 0xff;
					frame[y * width + x] = (byte)Math.Clamp((int)(0.299 * r + 0.587 * g + 0.114 * b), 0, 255);
					if ((x & 1) == 0 && (y & 1) == 0)
					{
						int uv = width * height + (y / 2) * width + x;
						frame[uv] = (byte)Math.Clamp((int)(0.5 * r - 0.419 * g - 0.081 * b + 128), 0, 255);
						frame[uv + 1] = (byte)Math.Clamp((int)(-0.169 * r - 0.331 * g + 0.5 * b + 128), 0, 255);
					}
				}
			return frame;
		}

		public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
		{
			string file = AndroidHost.CameraPictureFile;
			AndroidHost.Record("camera", "take picture " + (file ?? "(no picture)"));
			if (file == null || jpeg == null)
				return;
			byte[] data = System.IO.File.ReadAllBytes(file);
			new Handler(Looper.MainLooper).Post(() => jpeg.OnPictureTaken(data, this));
		}

		public Parameters GetParameters() => parameters;

		public void SetParameters(Parameters @params)
		{
			parameters = @params;
			AndroidHost.Record("camera", "flash " + @params.FlashMode);
		}

		public void StartPreview()
		{
			string file = AndroidHost.CameraPictureFile;
			if (file == null || previewCallback == null || preview != null)
				return;
			byte[] frame = PreviewFrame(file);
			preview = new System.Threading.Timer(_ => previewCallback?.OnPreviewFrame((byte[])frame.Clone(), this), null, 500, System.Threading.Timeout.Infinite);
			preview.Change(500, 1000);
		}

		public void StopPreview()
		{
			preview?.Dispose();
			preview = null;
		}

		public void Release()
		{
		}

		public void AddCallbackBuffer(byte[] callbackBuffer)
		{
		}

		public class Parameters : Java.Lang.Object
		{
			public const string FlashModeTorch = "torch";
			public const string FlashModeOff = "off";

			public string FlashMode { get; set; } = FlashModeOff;
			public Size PreviewSize { get; set; } = new Size(1280, 720);
			public Android.Graphics.ImageFormatType PreviewFormat { get; set; } = Android.Graphics.ImageFormatType.Nv21;
		}

		public class Size : Java.Lang.Object
		{
			public Size(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public interface IShutterCallback : IJavaObject
		{
			void OnShutter();
		}

		public interface IPreviewCallback : IJavaObject
		{
			void OnPreviewFrame(byte[] data, Camera camera);
		}

		public interface IPictureCallback : IJavaObject
		{
			void OnPictureTaken(byte[] data, Camera camera);
		}
	}
}

namespace Android.Hardware.Camera2
{
	public class CameraManager : Java.Lang.Object
	{
		public string[] GetCameraIdList() => new[] { "0" };

		public void RegisterTorchCallback(TorchCallback callback, Handler handler)
		{
		}

		public void SetTorchMode(string cameraId, bool enabled) => AndroidHost.Record("camera", "torch " + (enabled ? "on" : "off"));

		public abstract class TorchCallback : Java.Lang.Object
		{
			protected TorchCallback()
			{
			}

			protected TorchCallback(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			public virtual void OnTorchModeChanged(string cameraId, bool enabled)
			{
			}
		}
	}
}

namespace Android.Nfc
{
	public sealed class Tag : Java.Lang.Object
	{
		public byte[] GetId() => new byte[0];
	}

	// The host has no NFC reader.
	public sealed class NfcAdapter : Java.Lang.Object
	{
		public const string ActionNdefDiscovered = "android.nfc.action.NDEF_DISCOVERED";
		public const string ActionTagDiscovered = "android.nfc.action.TAG_DISCOVERED";
		public const string ActionTechDiscovered = "android.nfc.action.TECH_DISCOVERED";
		public const string ExtraTag = "android.nfc.extra.TAG";

		public static NfcAdapter GetDefaultAdapter(Context context) => null;

		public void EnableForegroundDispatch(Activity activity, PendingIntent intent, IntentFilter[] filters, string[][] techLists)
		{
		}
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

		public static class Secure
		{
			public const string AndroidId = "android_id";

			public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "0123456789abcdef" : null;

			public static int GetInt(ContentResolver resolver, string name) => 0;

			public static int GetInt(ContentResolver resolver, string name, int def) => def;
		}

		public static class Global
		{
			public static int GetInt(ContentResolver resolver, string name) => 0;

			public static int GetInt(ContentResolver resolver, string name, int def) => def;
		}

		public static class System
		{
			public static string GetString(ContentResolver resolver, string name) => null;
		}
	}

	public static class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";

		public static class Files
		{
			public static Android.Net.Uri GetContentUri(string volumeName) => Android.Net.Uri.Parse("content://media/" + volumeName + "/file");
		}

		public static class Images
		{
			public static class Media
			{
				public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
			}
		}

		public static class Video
		{
			public static class Media
			{
				public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/video/media");
			}
		}

		public static class Audio
		{
			public static class Media
			{
				public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/audio/media");
			}
		}
	}

	public static class DocumentsContract
	{
		public static bool IsDocumentUri(Context context, Android.Net.Uri uri) => uri?.Authority?.EndsWith(".documents", StringComparison.Ordinal) == true;

		public static string GetDocumentId(Android.Net.Uri documentUri) => documentUri.Path.Split('/').Last();
	}

	public static class Telephony
	{
		public static class Sms
		{
			public static string GetDefaultSmsPackage(Context context) => null;
		}
	}
}

namespace Android.Speech
{
	public static class RecognizerIntent
	{
		public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
		public const string ExtraResults = "android.speech.extra.RESULTS";
		public const string ExtraPrompt = "android.speech.extra.PROMPT";
		public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
		public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
		public const string LanguageModelWebSearch = "web_search";
		public const string ExtraMaxResults = "android.speech.extra.MAX_RESULTS";
		public const string ExtraPreferOffline = "android.speech.extra.PREFER_OFFLINE";
	}

	public class SpeechRecognizer : Java.Lang.Object
	{
		public static bool IsRecognitionAvailable(Context context) => true;
	}
}

namespace Android.Speech.Tts
{
	public enum QueueMode
	{
		Flush = 0,
		Add = 1,
	}

	public enum OperationResult
	{
		Error = -1,
		Success = 0,
	}

	public enum LanguageAvailableResult
	{
		MissingData = -1,
		NotSupported = -2,
		Available = 0,
	}

	// Speech is recorded, not spoken; the engine is ready once the UI thread gets to it.
	public class TextToSpeech : Java.Lang.Object
	{
		public TextToSpeech(Context context, IOnInitListener listener)
		{
			new Handler(Looper.MainLooper).Post(() => listener?.OnInit(OperationResult.Success));
		}

		public Java.Util.Locale DefaultLanguage => Java.Util.Locale.French;

		public LanguageAvailableResult SetLanguage(Java.Util.Locale loc) => LanguageAvailableResult.Available;

		public OperationResult Speak(string text, QueueMode queueMode, Bundle @params, string utteranceId)
		{
			AndroidHost.Record("speak", text);
			return OperationResult.Success;
		}

		public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
		{
			AndroidHost.Record("speak", text);
			return OperationResult.Success;
		}

		public OperationResult PlaySilentUtterance(long durationInMs, QueueMode queueMode, string utteranceId) => OperationResult.Success;

		public OperationResult PlaySilence(long durationInMs, QueueMode queueMode, IDictionary<string, string> @params) => OperationResult.Success;

		public OperationResult Stop() => OperationResult.Success;

		public interface IOnInitListener : IJavaObject
		{
			void OnInit([GeneratedEnum] OperationResult status);
		}
	}
}

namespace Android.Webkit
{
	public interface IWebResourceRequest : IJavaObject
	{
		Android.Net.Uri Url { get; }
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public bool AllowContentAccess { get; set; }
		public bool AllowFileAccess { get; set; }
		public bool AllowFileAccessFromFileURLs { get; set; }
		public bool AllowUniversalAccessFromFileURLs { get; set; }
		public bool BuiltInZoomControls { get; set; }
		public bool DatabaseEnabled { get; set; }
		public bool DomStorageEnabled { get; set; }
		public bool LoadsImagesAutomatically { get; set; }
		public bool SaveFormData { get; set; }

		public void SetGeolocationEnabled(bool flag)
		{
		}
	}

	public class CookieManager : Java.Lang.Object
	{
		public static CookieManager Instance { get; } = new CookieManager();

		bool acceptCookie = true;

		public bool AcceptCookie() => acceptCookie;

		public void Flush()
		{
		}

		public void SetAcceptCookie(bool accept) => acceptCookie = accept;
	}

	public class WebViewClient : Java.Lang.Object
	{
		public WebViewClient()
		{
		}

		protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public virtual void OnPageFinished(WebView view, string url)
		{
		}

		public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
	}

	// A web view loads nothing: it keeps the URL (or data) and tells its client the page is finished.
	public class WebView : Android.Widget.FrameLayout
	{
		WebViewClient client;

		public WebView(Context context)
			: base(context)
		{
		}

		public WebView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public WebSettings Settings { get; } = new WebSettings();

		public string Url { get; private set; }

		public void SetWebViewClient(WebViewClient client) => this.client = client;

		public void LoadUrl(string url)
		{
			if (client?.ShouldOverrideUrlLoading(this, url) == true)
				return;
			Url = url;
			AndroidHost.Record("webview", url);
			new Handler(Looper.MainLooper).Post(() => client?.OnPageFinished(this, url));
		}

		public void LoadData(string data, string mimeType, string encoding) => LoadUrl("data:" + mimeType + "," + data);

		public void Reload() => LoadUrl(Url);

		public void StopLoading()
		{
		}
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences(AndroidHost.PackageName + "_preferences", FileCreationMode.Private);
	}
}
