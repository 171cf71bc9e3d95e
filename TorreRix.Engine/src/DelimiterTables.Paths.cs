using System.Collections;
using System.Globalization;
using System.Reflection;
using TorreRix.Engine;

internal static partial class DelimiterTables
{
    /// <summary>
    /// The value at a path of an object: names of properties (or dictionary keys) split on '.',
    /// an index in brackets ("Items[0]"), a part in braces read as workflow tags ("{Contexte.X}").
    /// A blank path gives the object itself; a part that leads nowhere gives null.
    /// </summary>
    internal static object ResolvePath(object instance, string path, WorkflowContext workflowContext)
    {
        if (string.IsNullOrWhiteSpace(path))
            return instance;

        var current = instance;
        foreach (var rawPart in SplitPath(path))
        {
            if (current == null)
                return null;
            var part = rawPart;
            if (part.Length > 1 && part[0] == BraceDelimiters[1] && part[part.Length - 1] == BraceDelimiters[2])
                part = WorkflowEngine.ReplaceTagsInternal(workflowContext, part, instance);

            int index;
            var open = part.IndexOf(BracketDelimiters[1]);
            string name = open < 0 ? part : part.Substring(0, open);
            if (name.Length > 0)
                current = ReadMember(current, name);
            while (open >= 0 && current != null)
            {
                var close = part.IndexOf(BracketDelimiters[2], open + 1);
                if (close < 0)
                    return null;
                var list = current as IList;
                if (list == null || !int.TryParse(part.Substring(open + 1, close - open - 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0 || index >= list.Count)
                    return null;
                current = list[index];
                open = part.IndexOf(BracketDelimiters[1], close + 1);
            }
        }

        return current;
    }

    /// <summary>
    /// The parts of a path split on the dots that stand outside braces.
    /// </summary>
    private static System.Collections.Generic.List<string> SplitPath(string path)
    {
        var parts = new System.Collections.Generic.List<string>();
        var depth = 0;
        var start = 0;
        for (var i = 0; i < path.Length; i++)
        {
            if (path[i] == BraceDelimiters[1])
                depth++;
            else if (path[i] == BraceDelimiters[2] && depth > 0)
                depth--;
            else if (path[i] == BraceDelimiters[0] && depth == 0)
            {
                parts.Add(path.Substring(start, i - start));
                start = i + 1;
            }
        }

        parts.Add(path.Substring(start));
        return parts;
    }

    private static object ReadMember(object instance, string name)
    {
        var dictionary = instance as IDictionary;
        if (dictionary != null)
            return dictionary.Contains(name) ? dictionary[name] : null;
        var property = instance.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (property != null && property.GetIndexParameters().Length == 0)
            return property.GetValue(instance);
        var field = instance.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        return field == null ? null : field.GetValue(instance);
    }
}
