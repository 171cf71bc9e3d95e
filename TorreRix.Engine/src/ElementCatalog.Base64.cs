using System;
using System.IO;
using System.IO.Compression;
using System.Text;

internal static partial class ElementCatalog
{
    /// <summary>
    /// True when text is not XML but base64 (a packed workflow). The text is trimmed in place.
    /// </summary>
    internal static bool IsB64(ref string text)
    {
        if (string.IsNullOrEmpty(text))
            return false;
        text = text.Trim();
        if (text.StartsWith("<", StringComparison.Ordinal) || text.Length % 4 != 0)
            return false;
        var buffer = new byte[text.Length];
        return Convert.TryFromBase64String(text, buffer, out _);
    }

    /// <summary>
    /// Unpacks base64 text: GZip-compressed content is inflated, other content is read as UTF-8.
    /// keepPacked returns the decoded bytes' text without inflating them.
    /// </summary>
    internal static string Inflate(ref string text, bool keepPacked)
    {
        var bytes = Convert.FromBase64String(text);
        if (keepPacked || bytes.Length < 2 || bytes[0] != 0x1f || bytes[1] != 0x8b)
            return Encoding.UTF8.GetString(bytes);

        using (var input = new MemoryStream(bytes))
        using (var gzip = new GZipStream(input, CompressionMode.Decompress))
        using (var reader = new StreamReader(gzip, Encoding.UTF8))
            return reader.ReadToEnd();
    }
}

internal static partial class ElementCatalog
{
    /// <summary>
    /// The property a path segment names: the replacement registered for it, else the segment.
    /// </summary>
    internal static string ResolvePropertyName(Type type, string segment)
    {
        string name;
        if (replacements != null && segment != null && replacements.TryGetValue(segment, out name))
            return name;
        return segment;
    }
}

internal static partial class ElementCatalog
{
    /// <summary>
    /// The XML text without its comments (&lt;!-- ... --&gt;); keepComments leaves it as it is.
    /// </summary>
    internal static string StripComments(ref string text, bool keepComments)
    {
        if (keepComments || string.IsNullOrEmpty(text))
            return text;
        return System.Text.RegularExpressions.Regex.Replace(text, "<!--.*?-->", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);
    }

    /// <summary>
    /// The text with its typographic double quotes (“ ” „ ″) written as plain ones; keepQuotes
    /// leaves it as it is.
    /// </summary>
    internal static string ConvertTrickyDoubleQuotes(ref string text, bool keepQuotes)
    {
        if (keepQuotes || string.IsNullOrEmpty(text))
            return text;
        return text.Replace('\u201C', '"').Replace('\u201D', '"').Replace('\u201E', '"').Replace('\u2033', '"');
    }
}
