// Stand-in of the Android host (Mono.Android): Java.Lang.Object, the base of every Java peer.
// The JNI side (JniPeerMembers, ThresholdClass/ThresholdType, GetObject, JNIEnv) lives in Jni/, written with the Com.Rendatix.Sdk binding.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Object : IJavaObject, IDisposable
	{
		// Managed peers by handle, so a handle handed to the binding finds its object again.
		internal static readonly Dictionary<IntPtr, Object> Peers = new Dictionary<IntPtr, Object>();

		IntPtr handle;

		public Object()
		{
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle(handle, transfer);
		}

		public IntPtr Handle => handle;

		bool IsDisposed { get; set; }

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			lock (Peers)
			{
				if (handle != IntPtr.Zero)
					Peers.Remove(handle);
				handle = value;
				if (value != IntPtr.Zero)
					Peers[value] = this;
			}
		}

		public Class Class => Class.FromType(GetType());

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (IsDisposed)
				return;
			IsDisposed = true;
			SetHandle(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
		}

		public override string ToString() => GetType().FullName;

		// Managed values where Java wants an object, and back.
		public static implicit operator Object(int value) => new Integer(value);
		public static implicit operator Object(bool value) => new Boolean(value);
		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static explicit operator int(Object value) => value is Integer i ? i.IntValue() : throw new InvalidCastException();
		public static explicit operator bool(Object value) => value is Boolean b ? b.BooleanValue() : throw new InvalidCastException();
		public static explicit operator string(Object value) => value?.ToString();

		public override bool Equals(object obj) => obj is Object other && (ReferenceEquals(this, other) || (GetType() == other.GetType() && (this is Integer || this is Boolean || this is String) && ToString() == other.ToString()));

		public override int GetHashCode() => this is Integer || this is Boolean || this is String ? ToString().GetHashCode() : base.GetHashCode();
	}

	public sealed partial class Class : Object
	{
		Class(System.Type type)
		{
			Type = type;
		}

		public System.Type Type { get; }

		public string Name => Type.FullName;

		public static Class FromType(System.Type type) => new Class(type);
	}
}
