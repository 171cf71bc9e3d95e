// Stand-in of the Android host (Mono.Android): the Android.Runtime marshalling helpers the Com.Rendatix.Sdk binding calls (JValue,
// JNINativeWrapper, JavaList, JavaArray, JavaDictionary, the stream adapters), over the in-process JNIEnv (see JNIEnv.cs):
// a list, array, map or stream handed across is kept as it is and comes back as the same object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JValue (bool value) : this () { z = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static class JNINativeWrapper
	{
		// Java calls back through the delegate as it is; there is no native frame to wrap.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	static class Marshalled
	{
		internal static T Take<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			var value = JNIEnv.Get (handle) as T;
			JNIEnv.Release (handle, transfer);
			return value;
		}
	}

	public static class JavaList
	{
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Marshalled.Take<IList> (handle, transfer);

		public static IntPtr ToLocalJniHandle (IList items) => items == null ? IntPtr.Zero : JNIEnv.NewHandle (items);
	}

	public static class JavaList<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var items = Marshalled.Take<IEnumerable> (handle, transfer);
			return items as IList<T> ?? items?.Cast<T> ().ToList ();
		}

		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : JNIEnv.NewHandle (items);
	}

	public static class JavaArray<T>
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaList<T>.FromJniHandle (handle, transfer);

		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : JNIEnv.NewHandle (items.ToArray ());
	}

	public static class JavaDictionary
	{
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Marshalled.Take<IDictionary> (handle, transfer);

		public static IntPtr ToLocalJniHandle (IDictionary items) => items == null ? IntPtr.Zero : JNIEnv.NewHandle (items);
	}

	public static class JavaDictionary<K, V>
	{
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Marshalled.Take<IDictionary<K, V>> (handle, transfer);

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items) => items == null ? IntPtr.Zero : JNIEnv.NewHandle (items);
	}

	public static class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream stream) => stream == null ? IntPtr.Zero : JNIEnv.NewHandle (stream);
	}

	public static class InputStreamInvoker
	{
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Marshalled.Take<Stream> (handle, transfer);
	}
}
