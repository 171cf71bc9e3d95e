// Stand-in of the Android host (Mono.Android): namespaces the app imports with a using directive but takes no type from.
// A C# namespace exists only through a type in it, so each holds one empty internal class.
namespace Android.Support.Compat
{
	static class NamespaceMarker
	{
	}
}

namespace Android.Support.V7.App
{
	static class NamespaceMarker
	{
	}
}

namespace Android.Sax
{
	static class NamespaceMarker
	{
	}
}

namespace Android.Gestures
{
	static class NamespaceMarker
	{
	}
}

namespace Java.Util.Concurrent
{
	static class NamespaceMarker
	{
	}
}
