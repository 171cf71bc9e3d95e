// Stand-in of the Android host (Mono.Android): Android.Runtime.JNIEnv, the JNI calls of the Com.Rendatix.Sdk binding, in-process.
// No Java VM stands behind it. A handle names what is kept here: a Java object (its class and its fields), a class,
// or a value handed across (string, array, list, map, stream). Fields keep what is written to them. A Java method
// has no body here, so a call returns Java's default (null, 0, false): the printer/scanner device is absent.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		// A Java object with no Java behind it: its class and its fields. It lives as long as the process.
		internal sealed class JavaObject
		{
			public string ClassName;
			public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();
		}

		// A Java class: named once, always the same handle.
		internal sealed class JavaClass
		{
			public string Name;
		}

		static long last;
		static readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, IntPtr> constants = new Dictionary<string, IntPtr> ();

		internal static IntPtr NewHandle (object value)
		{
			lock (handles) {
				var handle = new IntPtr (++last);
				handles [handle] = value;
				return handle;
			}
		}

		internal static object Get (IntPtr handle)
		{
			lock (handles)
				return handle != IntPtr.Zero && handles.TryGetValue (handle, out var value) ? value : null;
		}

		// Values handed across (strings, arrays, lists ...) are local references: deleting one forgets it.
		// Objects and classes stay, as the Java objects they stand for do.
		static bool IsValue (object value) => value != null && !(value is JavaObject) && !(value is JavaClass);

		internal static IntPtr ClassRef (string jniName)
		{
			lock (handles) {
				if (!classes.TryGetValue (jniName, out var handle))
					classes [jniName] = handle = NewHandle (new JavaClass { Name = jniName });
				return handle;
			}
		}

		internal static IntPtr NewObject (string jniClassName) => NewHandle (new JavaObject { ClassName = jniClassName });

		// A static object field (an enum constant, say) is one object, the same at every read.
		internal static IntPtr Constant (string jniClassName, string field)
		{
			lock (handles) {
				var key = jniClassName + "." + field;
				if (!constants.TryGetValue (key, out var handle))
					constants [key] = handle = NewObject (jniClassName);
				return handle;
			}
		}

		internal static JavaObject ObjectOf (IntPtr handle)
		{
			lock (handles) {
				if (handle == IntPtr.Zero)
					throw new ArgumentNullException (nameof (handle));
				// A peer made in managed code gets its Java object at first use; a value is no object with fields.
				if (!handles.TryGetValue (handle, out var value))
					handles [handle] = value = new JavaObject { ClassName = "java/lang/Object" };
				return value as JavaObject ?? new JavaObject { ClassName = "java/lang/Object" };
			}
		}

		// What a field keeps of a reference: the value itself, or the handle of an object that stays.
		internal static object Keep (IntPtr handle)
		{
			var value = Get (handle);
			return IsValue (value) ? value : (object) handle;
		}

		internal static IntPtr Reference (object kept)
		{
			if (kept == null)
				return IntPtr.Zero;
			return kept is IntPtr handle ? handle : NewHandle (kept);
		}

		public static void DeleteLocalRef (IntPtr handle)
		{
			lock (handles)
				if (IsValue (Get (handle)))
					handles.Remove (handle);
		}

		public static void DeleteGlobalRef (IntPtr handle) => DeleteLocalRef (handle);

		public static IntPtr NewGlobalRef (IntPtr handle)
		{
			var value = Get (handle);
			return IsValue (value) ? NewHandle (value) : handle;
		}

		internal static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef (handle);
		}

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : NewHandle (text);

		public static string GetString (IntPtr handle, JniHandleOwnership transfer)
		{
			var text = Get (handle) as string;
			Release (handle, transfer);
			return text;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr NewArray<T> (T[] array) => array == null ? IntPtr.Zero : NewHandle (array.Clone ());

		public static Array GetArray (IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			var source = Get (handle) as Array;
			Release (handle, transfer);
			if (source == null)
				return null;
			var array = Array.CreateInstance (elementType, source.Length);
			Array.Copy (source, array, source.Length);
			return array;
		}

		public static void CopyArray<T> (IntPtr source, T[] destination)
		{
			if (Get (source) is Array array)
				Array.Copy (array, destination, Math.Min (array.Length, destination.Length));
		}

		public static void CopyArray<T> (T[] source, IntPtr destination)
		{
			if (Get (destination) is Array array)
				Array.Copy (source, array, Math.Min (array.Length, source.Length));
		}

		public static IntPtr GetObjectClass (IntPtr handle) => ClassRef (ObjectOf (handle).ClassName);

		public static string GetClassNameFromInstance (IntPtr handle) => ObjectOf (handle).ClassName.Replace ('/', '.');

		// With no Java class tree here, any live object is taken for what the binding asks.
		public static bool IsInstanceOf (IntPtr handle, IntPtr classRef) => handle != IntPtr.Zero;

		public static IntPtr GetMethodID (IntPtr classRef, string name, string signature) => NewHandle (name + signature);

		public static unsafe IntPtr StartCreateInstance (string jniClassName, string signature, JValue* args) => NewObject (jniClassName);

		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue[] args) => NewObject (jniClassName);

		public static unsafe void FinishCreateInstance (IntPtr handle, string signature, JValue* args)
		{
		}

		public static void FinishCreateInstance (IntPtr handle, string signature, params JValue[] args)
		{
		}

		// A managed subclass's own Java class, or a class reference with a constructor id.
		public static unsafe IntPtr StartCreateInstance (Type type, string signature, JValue* args) => NewObject (type.FullName.Replace ('.', '/'));

		public static IntPtr StartCreateInstance (Type type, string signature, params JValue[] args) => NewObject (type.FullName.Replace ('.', '/'));

		public static unsafe IntPtr StartCreateInstance (IntPtr classRef, IntPtr constructor, JValue* args)
		{
			lock (handles)
				return NewObject (((JavaClass) handles [classRef]).Name);
		}

		public static IntPtr StartCreateInstance (IntPtr classRef, IntPtr constructor, params JValue[] args)
		{
			lock (handles)
				return NewObject (((JavaClass) handles [classRef]).Name);
		}

		public static unsafe void FinishCreateInstance (IntPtr handle, IntPtr classRef, IntPtr constructor, JValue* args)
		{
		}

		public static void FinishCreateInstance (IntPtr handle, IntPtr classRef, IntPtr constructor, params JValue[] args)
		{
		}

		// Java methods have no body here: nothing runs, Java's default comes back.
		public static unsafe void CallVoidMethod (IntPtr handle, IntPtr method, JValue* args)
		{
		}

		public static void CallVoidMethod (IntPtr handle, IntPtr method, params JValue[] args)
		{
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr handle, IntPtr method, JValue* args) => ScannerDevice.Call (ObjectOf (handle).ClassName, (string) Get (method), handle) is IntPtr h ? h : IntPtr.Zero;

		public static IntPtr CallObjectMethod (IntPtr handle, IntPtr method, params JValue[] args) => IntPtr.Zero;

		public static unsafe bool CallBooleanMethod (IntPtr handle, IntPtr method, JValue* args) => false;

		public static bool CallBooleanMethod (IntPtr handle, IntPtr method, params JValue[] args) => false;

		public static unsafe int CallIntMethod (IntPtr handle, IntPtr method, JValue* args) => 0;

		public static int CallIntMethod (IntPtr handle, IntPtr method, params JValue[] args) => 0;
	}
}
