using System.Collections.Generic;

namespace TorreRix.Engine
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// The parts of value between separators (see the engine core's SplitStrings); called as
        /// StringExtensions.SplitStrings(value, separator, removeEmptyEntries, trimEntries).
        /// </summary>
        internal static List<string> SplitStrings(string value, char separator, bool removeEmptyEntries, bool trimEntries)
        {
            return Core.ExtensionMethods.StringExtensions.SplitStrings(value, separator, removeEmptyEntries, trimEntries);
        }
    }
}
