internal static partial class ElementCatalog
{
	/// <summary>
	/// Not readonly, so the whole map can be replaced at runtime.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, string> replacements;

	/// <summary>
	/// Readonly fixes only the reference; entries can still change.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, ElementCatalog.ElementInfo> templates;

	private static readonly System.Text.RegularExpressions.Regex placeholderPattern;
}
