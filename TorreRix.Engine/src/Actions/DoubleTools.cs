using System.Globalization;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Tools
{
    /// <summary>
    /// Numbers written as text in a workflow, read by FlowNumeric's own rules (a comma reads as a point).
    /// </summary>
    internal static class DoubleTools
    {
        /// <summary>
        /// Text that is no number gives NaN, so every comparison with it is false.
        /// </summary>
        internal static double FromString(string value, WorkflowContext context)
        {
            if (FlowNumeric.TryParseString(value, out FlowNumeric numeric))
            {
                return numeric;
            }

            LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a number", value), context);
            return double.NaN;
        }
    }
}
