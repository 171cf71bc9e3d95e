// Stand-in of the Android host (Mono.Android): Java.Lang.Throwable and the Java exceptions the code throws or catches.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Throwable : System.Exception, IJavaObject
	{
		IntPtr handle;

		public Throwable()
		{
		}

		public Throwable(string message)
			: base(message)
		{
		}

		public Throwable(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		public Throwable(IntPtr handle, JniHandleOwnership transfer)
		{
			this.handle = handle;
		}

		public IntPtr Handle => handle;

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
		}

		public void Dispose()
		{
			handle = IntPtr.Zero;
		}
	}

	public partial class Exception : Throwable
	{
		public Exception()
		{
		}

		public Exception(string message)
			: base(message)
		{
		}

		public Exception(IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
		}
	}

	public partial class RuntimeException : Exception
	{
		public RuntimeException()
		{
		}

		public RuntimeException(string message)
			: base(message)
		{
		}

		public RuntimeException(IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
		}
	}
}
