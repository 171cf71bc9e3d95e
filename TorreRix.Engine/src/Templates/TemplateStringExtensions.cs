using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// Text helpers of the templates.
    /// </summary>
    internal static class TemplateStringExtensions
    {
        /// <summary>
        /// The value when set; otherwise the empty placeholder of the named variable, [name=""], as
        /// the templates write it for an unset value.
        /// </summary>
        internal static string ParseAndGetValeur(this string name, string value)
        {
            return !value.IsNullOrWhiteSpace() ? value : "[" + name + "=\"\"]";
        }

        /// <summary>
        /// The text between double quotes, for messages.
        /// </summary>
        internal static string Quote(this string text)
        {
            return "\"" + text + "\"";
        }

        /// <summary>
        /// The value handed to the portal: the text, or an empty text when unset.
        /// </summary>
        internal static string Parse(this string text)
        {
            return text ?? string.Empty;
        }
    }

    /// <summary>
    /// Template kinds whose values are named after the kind.
    /// </summary>
    internal enum TemplateType
    {
        TemplatePageWeb
    }

    /// <summary>
    /// Modes of the monitoring template; only creation is checked.
    /// </summary>
    internal enum ModeMonitoringEnum
    {
        Creation
    }
}
