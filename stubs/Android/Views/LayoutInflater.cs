// Stand-in of the Android host (Mono.Android): LayoutInflater — builds views from the app's layout XML (Resources/layout/*.xml).
// An element name maps to a view type (Android.Widget/Android.Views/Android.Webkit for plain names, a loaded type for a qualified
// name); android:id="@+id/name" resolves to the int of the app's Resource.Id class (registered through AndroidHost.RegisterResources).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		public LayoutInflater(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			View framework = Android.Resource.Layout.Inflate(resource, Context);
			if (framework != null)
				return Attach(framework, root, attachToRoot);
			XDocument document = Android.App.AndroidHost.Resources.LoadLayout(resource);
			XElement element = document.Root;
			if (element.Name.LocalName == "merge")
			{
				if (root == null || !attachToRoot)
					throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren(element, root);
				return root;
			}
			View view = CreateView(element, root);
			if (view is ViewGroup group)
				InflateChildren(element, group);
			return Attach(view, root, attachToRoot);
		}

		static View Attach(View view, ViewGroup root, bool attachToRoot)
		{
			if (root == null)
				return view;
			if (attachToRoot)
			{
				root.AddView(view);
				return root;
			}
			return view;
		}

		void InflateChildren(XElement parent, ViewGroup group)
		{
			foreach (XElement child in parent.Elements())
			{
				switch (child.Name.LocalName)
				{
					case "requestFocus":
					case "tag":
						continue;
					case "include":
						int layout = Android.App.AndroidHost.Resources.ResolveReference((string)child.Attribute("layout"));
						View included = Inflate(layout, group, false);
						var includeAttributes = new XmlAttributeSet(child);
						if (includeAttributes.Has("id"))
							included.Id = includeAttributes.Id;
						group.AddView(included);
						continue;
				}
				View view = CreateView(child, group);
				if (view is ViewGroup childGroup)
					InflateChildren(child, childGroup);
				group.AddView(view);
			}
		}

		View CreateView(XElement element, ViewGroup parent)
		{
			var attributes = new XmlAttributeSet(element);
			string name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
			Type type = element.Name.LocalName == "fragment" ? typeof(Android.Widget.FrameLayout) : ResolveType(name);
			if (type == null)
				throw new InflateException("Binary XML file: Error inflating class " + name);
			View view = Construct(type, attributes);
			view.ApplyAttributes(attributes);
			var layoutParams = (parent ?? new Android.Widget.FrameLayout(Context)).GenerateLayoutParams(attributes);
			view.LayoutParameters = layoutParams;
			return view;
		}

		View Construct(Type type, XmlAttributeSet attributes)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			ConstructorInfo withAttributes = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
			if (withAttributes != null)
				return (View)withAttributes.Invoke(new object[] { Context, attributes });
			ConstructorInfo plain = type.GetConstructor(flags, null, new[] { typeof(Context) }, null);
			if (plain != null)
				return (View)plain.Invoke(new object[] { Context });
			throw new InflateException("Binary XML file: Error inflating class " + type.FullName + ": no (Context[, IAttributeSet]) constructor");
		}

		static Type ResolveType(string name)
		{
			lock (typeCache)
			{
				if (typeCache.TryGetValue(name, out Type cached))
					return cached;
				Type type = null;
				if (!name.Contains("."))
				{
					foreach (string ns in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." })
					{
						type = typeof(View).Assembly.GetType(ns + name);
						if (type != null)
							break;
					}
				}
				else
				{
					foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] types;
						try
						{
							types = assembly.GetTypes();
						}
						catch (ReflectionTypeLoadException e)
						{
							types = e.Types.Where(t => t != null).ToArray();
						}
						type = types.FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && string.Equals(t.FullName?.Replace('+', '.'), name, StringComparison.OrdinalIgnoreCase));
						if (type != null)
							break;
					}
				}
				typeCache[name] = type;
				return type;
			}
		}
	}

	public class InflateException : Java.Lang.RuntimeException
	{
		public InflateException(string message)
			: base(message)
		{
		}
	}
}

namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
	}

	// The attributes of one layout element, as written (android:* ones by local name).
	public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		internal XmlAttributeSet(XElement element)
		{
			foreach (XAttribute attribute in element.Attributes())
			{
				if (attribute.IsNamespaceDeclaration)
					continue;
				values[attribute.Name.LocalName] = attribute.Value;
			}
		}

		internal bool Has(string name) => values.ContainsKey(name);

		internal string Get(string name) => values.TryGetValue(name, out string value) ? value : null;

		internal int Id => Android.App.AndroidHost.Resources.ResolveReference(Get("id"));

		internal string Text(string name)
		{
			string value = Get(name);
			return value != null && value.StartsWith("@string/", StringComparison.Ordinal) ? Android.App.AndroidHost.Resources.GetString(value.Substring(8)) : value;
		}

		internal bool? Bool(string name) => Get(name) is string value ? string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) : (bool?)null;

		internal float? Float(string name) => Get(name) is string value && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (float?)null;

		// A size: match_parent/fill_parent -1, wrap_content -2, or the number of dp/px/sp.
		internal int? Size(string name)
		{
			string value = Get(name);
			switch (value)
			{
				case null:
					return null;
				case "match_parent":
				case "fill_parent":
					return -1;
				case "wrap_content":
					return -2;
			}
			string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
			return float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? (int)f : 0;
		}
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; } = Android.Views.View.ScreenWidth;
		public int HeightPixels { get; set; } = Android.Views.View.ScreenHeight;
		public float Density { get; set; } = 1;
		public int DensityDpi { get; set; } = 160;
		public float ScaledDensity { get; set; } = 1;
	}
}
