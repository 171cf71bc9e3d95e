// Stand-in of a device behind the Com.Rendatix.Sdk binding (no Java SDK, no device here): a scanner on USB, present while the host
// holds the page in its feeder (env ANDROID_HOST_SCANNER_PAGE, a picture file). The Java calls of a scan job come to it:
// discovery finds it, it supports scanning, its connector opens a socket, and binding a scan client to that socket scans
// the page: its lines (RGB24) reach the client's callback (onScanImageRead) as one ScanImage. Without a page, no device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Runtime;
using Java.Interop;

namespace Android.Runtime
{
	static class ScannerDevice
	{
		static string Page => System.Environment.GetEnvironmentVariable ("ANDROID_HOST_SCANNER_PAGE");

		static Type SdkType (string name) => AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType ("Com.Rendatix.Sdk." + name)).FirstOrDefault (t => t != null);

		// A Java object of the device and its managed peer (the binding's type, or its invoker).
		static IntPtr Peer (string jniClassName, string managedType)
		{
			var handle = JNIEnv.NewObject (jniClassName);
			Java.Lang.Object.GetObject (handle, JniHandleOwnership.DoNotTransfer, SdkType (managedType));
			return handle;
		}

		// A scan client keeps its callback (its constructor's argument).
		internal static unsafe void Created (string jniClassName, IJavaPeerable self, JniArgumentValue* parameters)
		{
			if (jniClassName.EndsWith ("/ScanCommandClient") && parameters != null)
				lock (JNIEnv.ObjectOf (((IJavaObject) self).Handle).Fields)
					JNIEnv.ObjectOf (((IJavaObject) self).Handle).Fields ["callback"] = parameters [0].Reference;
		}

		// A Java method the device answers (a handle, a bool), or null: then Java's default.
		internal static object Call (string jniClassName, string member, IntPtr self)
		{
			if (Page == null)
				return null;
			string name = member.Substring (0, member.IndexOfAny (new [] { '.', '(' }));
			switch (name) {
			case "discover" when jniClassName.EndsWith ("/UsbConnectorDiscovery"):
				var descriptor = JNIEnv.NewObject ("com/rendatix/sdk/common/ConnectorDescriptor");
				return JNIEnv.NewHandle (new List<object> { Java.Lang.Object.GetObject (descriptor, JniHandleOwnership.DoNotTransfer, SdkType ("Common.ConnectorDescriptor")) });
			case "support":
				return true;
			case "getModelName":
				return JNIEnv.NewString ("Scanner stand-in");
			case "createConnector":
				return Peer ("com/rendatix/sdk/common/socket/ISocketConnector", "Common.Socket.ISocketConnector");
			case "createConnectionSocket":
				return Peer ("com/rendatix/sdk/common/socket/ISocket", "Common.Socket.ISocket");
			case "bind" when jniClassName.EndsWith ("/ScanCommandClient"):
				return Scan (JNIEnv.ObjectOf (self).Fields.TryGetValue ("callback", out var callback) ? (IntPtr) callback : IntPtr.Zero);
			default:
				return null;
			}
		}

		// The page, line by line in RGB24, to the callback as one image; the scan ends.
		static bool Scan (IntPtr callbackHandle)
		{
			Java.Lang.Object callback;
			lock (Java.Lang.Object.Peers)
				callback = Java.Lang.Object.Peers.GetValueOrDefault (callbackHandle);
			var page = Android.Graphics.BitmapFactory.DecodeFile (Page);
			if (callback == null || page == null)
				return false;
			var data = new byte [page.Width * 3 * page.Height];
			for (int i = 0; i < page.Width * page.Height; i++) {
				int argb = page.GetPixel (i % page.Width, i / page.Width);
				data [i * 3] = (byte) (argb >> 16);
				data [i * 3 + 1] = (byte) (argb >> 8);
				data [i * 3 + 2] = (byte) argb;
			}
			var imageType = SdkType ("Common.Socket.Scan.ScanImage");
			var image = Activator.CreateInstance (imageType);
			var format = SdkType ("Common.Socket.Scan.Scancommand.ScanCommandParameters+ScanImageDataFormat").GetProperty ("BitmapRGB24").GetValue (null);
			foreach (var (property, value) in new (string, object) [] { ("PageIndex", 0), ("Width", page.Width), ("Stride", page.Width * 3), ("LineCount", page.Height), ("Format", format), ("Data", data) })
				imageType.GetProperty (property).SetValue (image, value);
			AndroidHost.Record ("scanner", "scan " + Page);
			callback.GetType ().GetMethod ("OnScanImageRead").Invoke (callback, new [] { image });
			return true;
		}
	}
}
