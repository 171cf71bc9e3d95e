using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

/// <summary>
/// An XML text read into a tree of ReportNode (element name, text, attributes as ValueFormatter,
/// child elements). The declaration, comments, processing instructions and DOCTYPE are skipped;
/// CDATA is kept as text. A text that is not well formed throws FormatException.
/// </summary>
internal sealed partial class DispatchSession
{
    public DispatchSession(string token) : this(token, true)
    {
    }

    /// <summary>
    /// The root element of the text.
    /// </summary>
    internal ReportNode Root => _reportNode;

    /// <summary>
    /// Reads token; the root element's attributes become the session's attributes.
    /// </summary>
    private void AddReferentielAdresses(string token, bool isMobile)
    {
        if (token == null)
            throw new ArgumentNullException(nameof(token));
        int position = 0;
        ReportNode.SkipMarkup(token, ref position);
        if (position >= token.Length || token[position] != '<')
            throw new FormatException("The text holds no XML element.");
        _reportNode = new ReportNode(token, ref position, new StringBuilder(), isMobile);
        _formatters.Clear();
        _formatters.AddRange(_reportNode.Attributes);
    }

    /// <summary>
    /// The root element's attributes.
    /// </summary>
    internal AttributeSet GetAttributes() => new AttributeSet(_formatters);

    /// <summary>
    /// The root element as plain .NET values: an element with neither attributes nor child
    /// elements is its text; otherwise a dictionary of its attributes and children by name (a
    /// name met more than once gives a list), with its text under "#text" when it has some. The
    /// result is a dictionary holding the root under its name.
    /// </summary>
    internal object DeserializeToRuntimeTypes()
    {
        var result = new Dictionary<string, object>(StringComparer.Ordinal);
        if (_reportNode != null)
            result[_reportNode.Key] = ToRuntime(_reportNode);
        return result;
    }

    private static object ToRuntime(ReportNode node)
    {
        if (node.Attributes.Count == 0 && node.Children.Count == 0)
            return node.Text;
        var values = new Dictionary<string, object>(StringComparer.Ordinal);
        foreach (var attribute in node.Attributes)
            values[attribute.Name] = attribute.StringValue();
        foreach (var child in node.Children)
        {
            var value = ToRuntime(child);
            object existing;
            if (!values.TryGetValue(child.Key, out existing))
                values[child.Key] = value;
            else if (existing is List<object> list)
                list.Add(value);
            else
                values[child.Key] = new List<object> { existing, value };
        }

        if (!string.IsNullOrWhiteSpace(node.Text))
            values["#text"] = node.Text;
        return values;
    }

    internal sealed class AttributeSet
    {
        private readonly List<ValueFormatter> _attributes;

        internal AttributeSet(List<ValueFormatter> attributes)
        {
            _attributes = attributes;
        }

        /// <summary>
        /// The attribute with this name (case sensitive), or null.
        /// </summary>
        internal ValueFormatter FindProperty(string name) => _attributes.FirstOrDefault(a => a.Name == name);
    }
}

/// <summary>
/// One attribute of an XML element: its name and its decoded value.
/// </summary>
internal sealed class ValueFormatter
{
    internal ValueFormatter(string name, string value)
    {
        Name = name;
        Value = value;
    }

    internal string Name { get; }

    internal string Value { get; }

    internal string StringValue() => Value;

    public override string ToString() => Name + "=\"" + Value + "\"";
}

/// <summary>
/// One XML element read by DispatchSession.
/// </summary>
internal sealed partial class ReportNode
{
    internal string Key => key;

    internal string Text => text;

    internal List<ReportNode> Children => children;

    internal List<ValueFormatter> Attributes => formatters;

    /// <summary>
    /// Skips white space, the XML declaration, comments, processing instructions and DOCTYPE.
    /// </summary>
    internal static void SkipMarkup(string source, ref int position)
    {
        while (position < source.Length)
        {
            if (char.IsWhiteSpace(source[position]))
            {
                position++;
            }
            else if (string.CompareOrdinal(source, position, "<?", 0, 2) == 0)
            {
                position = End(source, position, "?>");
            }
            else if (string.CompareOrdinal(source, position, "<!--", 0, 4) == 0)
            {
                position = End(source, position, "-->");
            }
            else if (string.CompareOrdinal(source, position, "<!DOCTYPE", 0, 9) == 0)
            {
                position = End(source, position, ">");
            }
            else
            {
                return;
            }
        }
    }

    private static int End(string source, int position, string terminator)
    {
        int index = source.IndexOf(terminator, position, StringComparison.Ordinal);
        if (index < 0)
            throw new FormatException("Unterminated XML markup at " + position.ToString(CultureInfo.InvariantCulture) + ".");
        return index + terminator.Length;
    }

    /// <summary>
    /// Reads the element that starts at position (on its '&lt;'); position ends past its end tag.
    /// builder is a scratch buffer; keepWhiteSpace keeps the text as written (otherwise trimmed).
    /// </summary>
    private void Parse(string source, ref int position, StringBuilder builder, bool keepWhiteSpace)
    {
        if (position >= source.Length || source[position] != '<')
            throw new FormatException("An XML element was expected at " + position.ToString(CultureInfo.InvariantCulture) + ".");
        position++;
        key = ReadName(source, ref position);
        while (true)
        {
            SkipSpaces(source, ref position);
            if (position >= source.Length)
                throw new FormatException("Unterminated start tag <" + key + ">.");
            if (source[position] == '/')
            {
                Expect(source, ref position, "/>");
                text = string.Empty;
                return;
            }

            if (source[position] == '>')
            {
                position++;
                break;
            }

            string name = ReadName(source, ref position);
            SkipSpaces(source, ref position);
            Expect(source, ref position, "=");
            SkipSpaces(source, ref position);
            if (position >= source.Length || (source[position] != '"' && source[position] != '\''))
                throw new FormatException("The attribute " + name + " of <" + key + "> has no quoted value.");
            char quote = source[position++];
            int close = source.IndexOf(quote, position);
            if (close < 0)
                throw new FormatException("Unterminated value of the attribute " + name + ".");
            formatters.Add(new ValueFormatter(name, WebUtility.HtmlDecode(source.Substring(position, close - position))));
            position = close + 1;
        }

        builder.Clear();
        while (true)
        {
            if (position >= source.Length)
                throw new FormatException("The element <" + key + "> is not closed.");
            if (source[position] != '<')
            {
                int next = source.IndexOf('<', position);
                if (next < 0)
                    next = source.Length;
                builder.Append(WebUtility.HtmlDecode(source.Substring(position, next - position)));
                position = next;
            }
            else if (string.CompareOrdinal(source, position, "</", 0, 2) == 0)
            {
                position += 2;
                string closing = ReadName(source, ref position);
                if (closing != key)
                    throw new FormatException("</" + closing + "> closes <" + key + ">.");
                SkipSpaces(source, ref position);
                Expect(source, ref position, ">");
                break;
            }
            else if (string.CompareOrdinal(source, position, "<![CDATA[", 0, 9) == 0)
            {
                int end = source.IndexOf("]]>", position + 9, StringComparison.Ordinal);
                if (end < 0)
                    throw new FormatException("Unterminated CDATA section.");
                builder.Append(source, position + 9, end - position - 9);
                position = end + 3;
            }
            else if (string.CompareOrdinal(source, position, "<!--", 0, 4) == 0 || string.CompareOrdinal(source, position, "<?", 0, 2) == 0)
            {
                SkipMarkup(source, ref position);
            }
            else
            {
                string own = builder.ToString();
                children.Add(new ReportNode(source, ref position, new StringBuilder(), keepWhiteSpace));
                builder.Clear();
                builder.Append(own);
            }
        }

        text = keepWhiteSpace ? builder.ToString() : builder.ToString().Trim();
    }

    private static string ReadName(string source, ref int position)
    {
        int start = position;
        while (position < source.Length && !char.IsWhiteSpace(source[position]) && source[position] != '>' && source[position] != '/' && source[position] != '=')
            position++;
        if (position == start)
            throw new FormatException("An XML name was expected at " + start.ToString(CultureInfo.InvariantCulture) + ".");
        return source.Substring(start, position - start);
    }

    private static void SkipSpaces(string source, ref int position)
    {
        while (position < source.Length && char.IsWhiteSpace(source[position]))
            position++;
    }

    private static void Expect(string source, ref int position, string expected)
    {
        if (string.CompareOrdinal(source, position, expected, 0, expected.Length) != 0)
            throw new FormatException("'" + expected + "' was expected at " + position.ToString(CultureInfo.InvariantCulture) + ".");
        position += expected.Length;
    }

    /// <summary>
    /// The element written back as XML (attributes and text encoded).
    /// </summary>
    private string Render()
    {
        var builder = new StringBuilder();
        Render(builder);
        return builder.ToString();
    }

    private void Render(StringBuilder builder)
    {
        builder.Append('<').Append(key);
        foreach (var attribute in formatters)
            builder.Append(' ').Append(attribute.Name).Append("=\"").Append(WebUtility.HtmlEncode(attribute.Value ?? string.Empty)).Append('"');
        if (string.IsNullOrEmpty(text) && children.Count == 0)
        {
            builder.Append("/>");
            return;
        }

        builder.Append('>');
        builder.Append(WebUtility.HtmlEncode(text ?? string.Empty));
        foreach (var child in children)
            child.Render(builder);
        builder.Append("</").Append(key).Append('>');
    }
}

/// <summary>
/// Compares application version codes ("1.2.3", "1.2.3.4"; a part that is not a number counts
/// as 0, missing parts as 0).
/// </summary>
internal static class VersionComparer
{
    /// <summary>
    /// Below 0 when current is older than required, 0 when equal, above 0 when newer. A blank
    /// current version is taken as satisfying any requirement (returns 0).
    /// </summary>
    internal static int CompareAppVersion(string required, string current, object unused)
    {
        if (string.IsNullOrWhiteSpace(current))
            return 0;
        int[] a = Parts(current);
        int[] b = Parts(required);
        for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
        {
            int x = i < a.Length ? a[i] : 0;
            int y = i < b.Length ? b[i] : 0;
            if (x != y)
                return x < y ? -1 : 1;
        }

        return 0;
    }

    private static int[] Parts(string version)
    {
        return (version ?? string.Empty).Split('.').Select(p =>
        {
            int value;
            return int.TryParse(p.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }).ToArray();
    }
}
