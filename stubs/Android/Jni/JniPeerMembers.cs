// Stand-in of the Android host (Mono.Android): Java.Interop's JniPeerMembers and the values it passes, as the Com.Rendatix.Sdk binding
// calls them, over the in-process JNIEnv (see JNIEnv.cs): objects keep their fields; Java methods have no body here and
// return Java's default, for no Java SDK and no printer/scanner device stand behind the binding.
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
	public interface IJavaPeerable
	{
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string [] TypeParameters { get; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		public bool IsValid => Handle != IntPtr.Zero;
	}

	// One JNI argument: a primitive or a reference, in the same eight bytes.
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] sbyte b;
		[FieldOffset (0)] char c;
		[FieldOffset (0)] short s;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (sbyte value) : this () { b = value; }
		public JniArgumentValue (char value) : this () { c = value; }
		public JniArgumentValue (short value) : this () { s = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }

		internal IntPtr Reference => l;
	}

	public sealed class JniType
	{
		internal JniType (string name)
		{
			Name = name;
			PeerReference = new JniObjectReference (JNIEnv.ClassRef (name));
		}

		public string Name { get; }

		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			InstanceFields = new JniInstanceFields ();
			StaticMethods = new JniStaticMethods ();
			StaticFields = new JniStaticFields ();
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		static IntPtr HandleOf (IJavaPeerable self) => ((IJavaObject) self).Handle;

		// "name.signature" -> "name"
		static string NameOf (string encodedMember) => encodedMember.Substring (0, encodedMember.IndexOf ('.'));

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JNIEnv.NewObject (members.JniPeerTypeName));
			}

			// The Java constructor has no body here: the object stands with its fields unset (a device keeps what it needs).
			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
				ScannerDevice.Created (members.JniPeerTypeName, self, parameters);
			}

			// What a device stand-in answers (ScannerDevice), else Java's default.
			object Device (string encodedMember, IJavaPeerable self) => ScannerDevice.Call (members.JniPeerTypeName, encodedMember, HandleOf (self));

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Device (encodedMember, self) is IntPtr h ? new JniObjectReference (h) : default;
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Device (encodedMember, self) is true;
			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Device (encodedMember, self) is IntPtr h ? new JniObjectReference (h) : default;
			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Device (encodedMember, self) is true;
			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
			public unsafe float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
		}

		// Fields keep what is written to them; an unset field reads as Java's default.
		public sealed class JniInstanceFields
		{
			internal JniInstanceFields ()
			{
			}

			T Read<T> (string encodedMember, IJavaPeerable self)
			{
				var fields = JNIEnv.ObjectOf (HandleOf (self)).Fields;
				lock (fields)
					return fields.TryGetValue (NameOf (encodedMember), out var value) ? (T) value : default;
			}

			void Write (string encodedMember, IJavaPeerable self, object value)
			{
				var fields = JNIEnv.ObjectOf (HandleOf (self)).Fields;
				lock (fields)
					fields [NameOf (encodedMember)] = value;
			}

			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => new JniObjectReference (JNIEnv.Reference (Read<object> (encodedMember, self)));
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => Read<int> (encodedMember, self);
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => Read<bool> (encodedMember, self);
			public double GetDoubleValue (string encodedMember, IJavaPeerable self) => Read<double> (encodedMember, self);

			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => Write (encodedMember, self, JNIEnv.Keep (value.Handle));
			public void SetValue (string encodedMember, IJavaPeerable self, int value) => Write (encodedMember, self, value);
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Write (encodedMember, self, value);
			public void SetValue (string encodedMember, IJavaPeerable self, double value) => Write (encodedMember, self, value);
		}

		public sealed class JniStaticFields
		{
			internal JniStaticFields ()
			{
			}

			// A static field of a class of the SDK (an enum constant) is one object, the same at every read;
			// a static field of a java/ type (a string, a list) holds what the SDK would put there: nothing here.
			public JniObjectReference GetObjectValue (string encodedMember)
			{
				var signature = encodedMember.Substring (encodedMember.IndexOf ('.') + 1);
				if (!signature.StartsWith ("L") || signature.StartsWith ("Ljava/"))
					return default;
				return new JniObjectReference (JNIEnv.Constant (signature.Substring (1, signature.Length - 2), NameOf (encodedMember)));
			}
		}

		public sealed class JniStaticMethods
		{
			internal JniStaticMethods ()
			{
			}

			// An enum's valueOf(name) is the constant of that name; other static methods have no body here.
			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				if (encodedMember.StartsWith ("valueOf.(Ljava/lang/String;)L") && JNIEnv.Get (parameters [0].Reference) is string name) {
					var signature = encodedMember.Substring (encodedMember.IndexOf (')') + 1);
					return new JniObjectReference (JNIEnv.Constant (signature.Substring (1, signature.Length - 2), name));
				}
				return default;
			}

			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
			}

			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => false;
		}
	}
}

namespace Android.Runtime
{
	public class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: base (jniPeerTypeName, managedPeerType)
		{
		}
	}
}
