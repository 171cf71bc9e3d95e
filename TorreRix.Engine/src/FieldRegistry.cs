using System.Collections.Generic;

/// <summary>
/// Workflow tags of the DispatchMobile (driver sessions) API for the tag replacer (WorkflowEngine.BuildApiPreloadList): tag
/// name -> value. The entries of this table are not in this version's sources, so it starts empty
/// and the API's own tags stay as written (the frame's business elements still resolve, see
/// FieldMapper). Entries can be added with Register.
/// </summary>
internal static class FieldRegistry
{
    internal static readonly Dictionary<string, FieldMapper.FieldResolver> Accessors = new Dictionary<string, FieldMapper.FieldResolver>();

    internal static void Register(string tag, FieldMapper.FieldResolver resolver)
    {
        lock (Accessors)
            Accessors[tag] = resolver;
    }
}
