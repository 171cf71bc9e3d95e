using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

/// <summary>
/// The engine's tag replacer: each {tag} of a text is replaced by its value. A tag is, in this
/// order, a name of one of the resolver tables the engine was built with, an element of the
/// current frame (by its WorkflowTag, e.g. {Contexte.Client.Code}, or by its name), or a property
/// path of the data source. A tag that is none of these stays as written.
/// </summary>
internal sealed class FieldMapper
{
    /// <summary>
    /// Gives a tag's value in a context.
    /// </summary>
    internal delegate object FieldResolver(WorkflowContext context);

    private static readonly Dictionary<string, ElementMetierEnum> ElementsByTag = BuildElementsByTag();

    private readonly List<IDictionary<string, FieldResolver>> resolvers;

    internal FieldMapper(List<IDictionary<string, FieldResolver>> resolvers)
    {
        this.resolvers = resolvers ?? new List<IDictionary<string, FieldResolver>>();
    }

    /// <summary>
    /// Drops the engine's replacer, so the next replacement builds it again from the current
    /// options and API destinations.
    /// </summary>
    internal static void ClearCache(WorkflowContext workflowContext)
    {
        if (workflowContext != null && workflowContext.Engine != null)
            workflowContext.Engine.TagReplacer = null;
    }

    /// <summary>
    /// Replaces the tags of content; with throwOnUnknownTag a tag that has no value throws.
    /// </summary>
    internal string EvalExecContent(WorkflowContext context, string content, object dataSource, bool throwOnUnknownTag)
    {
        if (string.IsNullOrEmpty(content) || content.IndexOf('{') < 0)
            return content;

        var builder = new StringBuilder(content.Length);
        var index = 0;
        while (index < content.Length)
        {
            var open = content.IndexOf('{', index);
            var close = open < 0 ? -1 : content.IndexOf('}', open + 1);
            if (open < 0 || close < 0)
            {
                builder.Append(content, index, content.Length - index);
                break;
            }

            builder.Append(content, index, open - index);
            var tag = content.Substring(open + 1, close - open - 1);
            object value;
            if (TryResolve(context, tag, dataSource, out value))
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (throwOnUnknownTag)
                throw new KeyNotFoundException(tag);
            else
                builder.Append(content, open, close - open + 1);
            index = close + 1;
        }

        return builder.ToString();
    }

    private bool TryResolve(WorkflowContext context, string tag, object dataSource, out object value)
    {
        foreach (var table in resolvers)
        {
            FieldResolver resolver;
            if (table != null && table.TryGetValue(tag, out resolver) && resolver != null)
            {
                value = resolver(context);
                return true;
            }
        }

        ElementMetierEnum element;
        var frame = context == null ? null : context.GetCurrentFrame();
        if (frame != null && (ElementsByTag.TryGetValue(tag, out element) || Enum.TryParse(tag, false, out element)))
        {
            var response = frame.GetValue(context, element);
            if (response.Succeeded)
            {
                value = response.Data;
                return true;
            }
        }

        return TryReadPath(dataSource, tag, out value);
    }

    /// <summary>
    /// Reads a dotted property path (Name, Client.Code) of source.
    /// </summary>
    private static bool TryReadPath(object source, string path, out object value)
    {
        value = null;
        if (source == null || string.IsNullOrWhiteSpace(path))
            return false;

        var current = source;
        foreach (var part in path.Split('.'))
        {
            if (current == null)
                return false;
            var property = current.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || property.GetIndexParameters().Length != 0)
                return false;
            current = property.GetValue(current);
        }

        value = current;
        return true;
    }

    private static Dictionary<string, ElementMetierEnum> BuildElementsByTag()
    {
        var map = new Dictionary<string, ElementMetierEnum>(StringComparer.Ordinal);
        foreach (var field in typeof(ElementMetierEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            foreach (var attribute in field.GetCustomAttributes<WorkflowTagAttribute>())
            {
                var tag = attribute.Tag.Trim('{', '}');
                if (!map.ContainsKey(tag))
                    map.Add(tag, (ElementMetierEnum)field.GetValue(null));
            }
        }

        return map;
    }
}
