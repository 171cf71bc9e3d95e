// Stand-in of the Android host (Mono.Android): Java.Lang, Java.Lang.Reflect, Java.IO, Java.Util, Java.Net types the app calls,
// over their .NET counterparts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	public interface ICharSequence : IJavaObject
	{
		string ToString();
	}

	public sealed partial class String : Object, ICharSequence
	{
		readonly string value;

		public String(string value)
		{
			this.value = value ?? "";
		}

		public override string ToString() => value;
	}

	public sealed partial class Integer : Object
	{
		readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public Integer(IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
		}

		public static Integer ValueOf(int i) => new Integer(i);

		public int IntValue() => value;

		public static explicit operator Integer(int value) => new Integer(value);

		public static explicit operator int(Integer value) => value.value;

		public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
	}

	public sealed partial class Boolean : Object
	{
		readonly bool value;

		public Boolean(bool value)
		{
			this.value = value;
		}

		public Boolean(IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
		}

		public bool BooleanValue() => value;

		public static explicit operator Boolean(bool value) => new Boolean(value);

		public static explicit operator bool(Boolean value) => value.value;

		public override string ToString() => value ? "true" : "false";
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message)
			: base(message)
		{
		}
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message)
			: base(message)
		{
		}
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException()
		{
		}

		public IndexOutOfBoundsException(string message)
			: base(message)
		{
		}
	}

	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException()
		{
		}

		public ArrayIndexOutOfBoundsException(string message)
			: base(message)
		{
		}
	}

	public class NoSuchFieldException : Exception
	{
		public NoSuchFieldException(string message)
			: base(message)
		{
		}
	}

	public partial class Class
	{
		public Reflect.Field GetDeclaredField(string name)
		{
			FieldInfo field = Type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (field == null)
				throw new NoSuchFieldException(name);
			return new Reflect.Field(field);
		}
	}

	public class Thread : Object
	{
		public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }

		public interface IUncaughtExceptionHandler : IJavaObject
		{
			void UncaughtException(Thread t, Throwable e);
		}
	}

	public static class JavaSystem
	{
		static readonly Dictionary<string, string> properties = new Dictionary<string, string>
		{
			["os.arch"] = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant(),
			["os.name"] = "Linux",
			["java.vm.version"] = "2.1.0",
			["line.separator"] = "\n",
		};

		public static string GetProperty(string key) => properties.TryGetValue(key, out string value) ? value : null;
	}

	public class Runtime : Object
	{
		static readonly Runtime runtime = new Runtime();

		public static Runtime GetRuntime() => runtime;

		// The stand-in device runs no other program (no su, no shell).
		public Process Exec(string command) => throw new Java.IO.IOException("Cannot run program \"" + command + "\": error=2, No such file or directory");
	}

	public abstract class Process : Object
	{
		public abstract Stream OutputStream { get; }
		public abstract Stream InputStream { get; }
	}
}

namespace Java.Lang.Reflect
{
	public sealed class Field : Java.Lang.Object
	{
		readonly FieldInfo field;

		internal Field(FieldInfo field)
		{
			this.field = field;
		}

		public bool Accessible { get; set; }

		public void Set(Java.Lang.Object @object, Java.Lang.Object value)
		{
			if (!Accessible && !field.IsPublic)
				throw new IllegalAccessException("Field " + field.Name + " is not accessible");
			field.SetValue(field.IsStatic ? null : @object, value);
		}
	}

	public class IllegalAccessException : Java.Lang.Exception
	{
		public IllegalAccessException(string message)
			: base(message)
		{
		}
	}
}

namespace Java.IO
{
	public class IOException : Java.Lang.Exception
	{
		public IOException(string message)
			: base(message)
		{
		}
	}

	public partial class File : Java.Lang.Object
	{
		readonly string path;

		public File(string pathname)
		{
			path = pathname;
		}

		public File(string parent, string child)
		{
			path = System.IO.Path.Combine(parent ?? "", child);
		}

		public File(File parent, string child)
			: this(parent?.Path, child)
		{
		}

		public string Path => path;
		public string AbsolutePath => System.IO.Path.GetFullPath(path);
		public string Name => System.IO.Path.GetFileName(path);

		bool Exists() => System.IO.File.Exists(path) || Directory.Exists(path);

		public bool SetReadable(bool readable, bool ownerOnly) => Exists();

		public bool SetWritable(bool writable, bool ownerOnly) => Exists();

		public bool SetReadable(bool readable) => Exists();

		public bool SetWritable(bool writable) => Exists();

		public override string ToString() => path;
	}

	public class FileInputStream : Java.Lang.Object
	{
		readonly FileStream stream;

		public FileInputStream(string name)
		{
			stream = System.IO.File.OpenRead(name);
		}

		public FileInputStream(File file)
			: this(file.Path)
		{
		}

		public FileDescriptor FD => new FileDescriptor(stream);
	}

	public sealed class FileDescriptor : Java.Lang.Object
	{
		internal FileDescriptor(FileStream stream)
		{
			Stream = stream;
		}

		internal FileStream Stream { get; }
	}

	public class DataOutputStream : Java.Lang.Object
	{
		readonly Stream stream;

		public DataOutputStream(Stream output)
		{
			stream = output;
		}

		public void WriteBytes(string s)
		{
			byte[] bytes = s.Select(c => (byte)c).ToArray();
			stream.Write(bytes, 0, bytes.Length);
		}

		public void Flush() => stream.Flush();
	}

	public class Reader : Java.Lang.Object
	{
		internal TextReader Text;
	}

	public class InputStreamReader : Reader
	{
		public InputStreamReader(Stream @in)
		{
			Text = new StreamReader(@in);
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader @in)
		{
			Text = @in.Text;
		}

		public string ReadLine() => Text.ReadLine();
	}
}

namespace Java.Util
{
	public enum CalendarField
	{
		Year = 1,
		Month = 2,
		Date = 5,
		HourOfDay = 11,
		Minute = 12,
		Second = 13,
	}

	public class Calendar : Java.Lang.Object
	{
		DateTime value = DateTime.Now;

		public static Calendar Instance => new Calendar();

		// Months count from 0, as in Java.
		public int Get(CalendarField field) => field switch
		{
			CalendarField.Year => value.Year,
			CalendarField.Month => value.Month - 1,
			CalendarField.Date => value.Day,
			CalendarField.HourOfDay => value.Hour,
			CalendarField.Minute => value.Minute,
			CalendarField.Second => value.Second,
			_ => 0,
		};

		public void Set(int year, int month, int date, int hourOfDay, int minute, int second) =>
			value = new DateTime(year, 1, 1, hourOfDay, minute, second).AddMonths(month).AddDays(date - 1);
	}

	public sealed class Locale : Java.Lang.Object
	{
		Locale(string tag)
		{
			Tag = tag;
		}

		internal string Tag { get; }

		public static Locale French { get; } = new Locale("fr");

		public override string ToString() => Tag;
	}
}

namespace Java.Util.Zip
{
	public class ZipEntry : Java.Lang.Object
	{
		internal ZipEntry(ZipArchiveEntry entry)
		{
			Entry = entry;
		}

		internal ZipArchiveEntry Entry { get; }

		public string Name => Entry.FullName;

		public bool IsDirectory => Entry.FullName.EndsWith("/", StringComparison.Ordinal);
	}

	public class ZipFile : Java.Lang.Object
	{
		readonly ZipArchive archive;

		public ZipFile(string name)
		{
			if (!System.IO.File.Exists(name))
				throw new Java.IO.IOException(name + ": open failed: ENOENT (No such file or directory)");
			archive = System.IO.Compression.ZipFile.OpenRead(name);
		}

		public IEnumeration Entries() => new EntryList(archive.Entries.Select(e => new ZipEntry(e)).ToList());

		public Stream GetInputStream(ZipEntry entry) => entry.Entry.Open();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				archive.Dispose();
			base.Dispose(disposing);
		}

		sealed class EntryList : Java.Lang.Object, IEnumeration
		{
			readonly List<ZipEntry> entries;
			int next;

			internal EntryList(List<ZipEntry> entries)
			{
				this.entries = entries;
			}

			public bool HasMoreElements => next < entries.Count;

			public Java.Lang.Object NextElement() => next < entries.Count ? entries[next++] : throw new NoSuchElementException();
		}
	}

	public class NoSuchElementException : Java.Lang.RuntimeException
	{
	}
}

namespace Java.Net
{
	public class URL : Java.Lang.Object
	{
		readonly string spec;

		public URL(string spec)
		{
			this.spec = spec;
		}

		public Stream OpenStream()
		{
			if (spec.StartsWith("file:", StringComparison.Ordinal))
				return System.IO.File.OpenRead(new System.Uri(spec).LocalPath);
			using var client = new System.Net.Http.HttpClient();
			return new MemoryStream(client.GetByteArrayAsync(spec).GetAwaiter().GetResult());
		}

		public override string ToString() => spec;
	}
}

namespace Android.Runtime
{
	public static class Extensions
	{
		public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject =>
			instance == null ? null : instance as TResult ?? throw new InvalidCastException("Unable to convert instance of type '" + instance.GetType().FullName + "' to type '" + typeof(TResult).FullName + "'.");
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs(System.Exception exception)
		{
			Exception = exception;
		}

		public System.Exception Exception { get; }
		public bool Handled { get; set; }
	}

	// An exception that escapes a UI-thread callback is raised here first; unhandled, it ends the app (the host reports it).
	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		internal static void Raise(System.Exception exception)
		{
			var e = new RaiseThrowableEventArgs(exception);
			UnhandledExceptionRaiser?.Invoke(null, e);
			if (!e.Handled)
				Android.App.AndroidHost.Record("crash", exception.ToString());
		}
	}
}

namespace Mono
{
	public static class Runtime
	{
		public static void RemoveSignalHandlers()
		{
		}

		public static void InstallSignalHandlers()
		{
		}
	}
}
