using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TorreRix.Engine;

internal static partial class SerializationHelpers
{
    /// <summary>
    /// Marks the option types whose identity is their serialized content.
    /// </summary>
    internal interface IdentityContract
    {
    }

    /// <summary>
    /// The errors of an API's problem answer: an array of errors, an object holding an "errors"
    /// array, or a single error object. An error is read from its "code" (or "name") and its
    /// "message" (or "detail"). A text that is not JSON gives no error.
    /// </summary>
    internal static IEnumerable<ProblemError> ParseItems(string apiResponse, WorkflowContext workflowContext)
    {
        var errors = new List<ProblemError>();
        if (string.IsNullOrWhiteSpace(apiResponse))
            return errors;

        JToken root;
        try
        {
            root = JToken.Parse(apiResponse);
        }
        catch (Newtonsoft.Json.JsonReaderException)
        {
            return errors;
        }

        var items = root as JArray ?? (root["errors"] as JArray) ?? (root["Errors"] as JArray);
        if (items == null && root is JObject)
            items = new JArray(root);
        if (items == null)
            return errors;

        foreach (var item in items)
        {
            var error = item as JObject;
            if (error == null)
                continue;
            errors.Add(new ProblemError(Read(error, "code", "name"), Read(error, "message", "detail")));
        }

        return errors;
    }

    private static string Read(JObject item, string name, string otherName)
    {
        var token = item.GetValue(name, System.StringComparison.OrdinalIgnoreCase) ?? item.GetValue(otherName, System.StringComparison.OrdinalIgnoreCase);
        return token == null ? null : token.ToString();
    }

    internal sealed partial class ProblemError
    {
        internal ProblemError(string code, string message)
        {
            this.code = code;
            this.message = message;
        }

        internal string Code => code;

        internal string Message => message;

        internal string GetCode() => code;

        internal string GetName() => code;

        internal string GetMessage() => message;

        internal string GetContent() => message;

        internal string Description => message;

        internal string GetErrorCode() => code;

        internal string GetErrorMessage() => message;
    }
}
