// Stand-in of the Android host (Mono.Android): the JNI side of Java.Lang.Object (its peer members and GetObject, which
// finds the managed peer of a handle or wraps the handle in a new one), over the in-process JNIEnv (see JNIEnv.cs).
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Object : IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			return GetObject<T> (handle, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		// The peer the handle already has, if it fits; else a new peer made by the (handle, transfer) constructor of the
		// type, or of its invoker where the type is an interface or an abstract class.
		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (Peers)
				if (Peers.TryGetValue (handle, out var peer) && type.IsInstanceOfType (peer))
					return peer;
			var peerType = type;
			if (type.IsInterface || type.IsAbstract)
				peerType = type.Assembly.GetType (type.FullName + "Invoker", true);
			return Activator.CreateInstance (peerType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}
	}
}
