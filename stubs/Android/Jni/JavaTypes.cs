// Stand-in of the Android host (Mono.Android): the Java types only the Com.Rendatix.Sdk binding names (as bases, wrappers of handles
// or marshalled values), and the JNI side of Java.Lang.Throwable. Plain peers over the in-process JNIEnv (see JNIEnv.cs).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Throwable : IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;
	}

	public abstract class Enum : Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	public interface IIterable : IJavaObject, IJavaPeerable
	{
	}

	[Register ("java/lang/Iterable", DoNotGenerateAcw = true)]
	internal sealed class IIterableInvoker : Object, IIterable
	{
		public IIterableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Java.Util
{
	public class Observable : Java.Lang.Object
	{
		protected Observable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	public class Vector : Java.Lang.Object
	{
		protected Vector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	public interface IEnumeration : IJavaObject, IJavaPeerable
	{
		bool HasMoreElements { get; }

		Java.Lang.Object NextElement ();
	}

	[Register ("java/util/Enumeration", DoNotGenerateAcw = true)]
	internal sealed class IEnumerationInvoker : Java.Lang.Object, IEnumeration
	{
		public IEnumerationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// No Java behind the handle: an enumeration with nothing in it.
		public bool HasMoreElements => false;

		public Java.Lang.Object NextElement () => null;
	}
}

namespace Java.IO
{
	public interface ISerializable : IJavaObject, IJavaPeerable
	{
	}

	public class ByteArrayInputStream : Java.Lang.Object
	{
		protected ByteArrayInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Android.Hardware.Usb
{
	public sealed class UsbDevice : Java.Lang.Object
	{
		internal UsbDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
