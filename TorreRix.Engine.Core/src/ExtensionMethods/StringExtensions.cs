using System.Collections.Generic;

namespace TorreRix.Engine.Core.ExtensionMethods
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Splits on one separator. A null or empty text gives an empty list.
        /// </summary>
        public static List<string> SplitStrings(this string value, char separator, bool removeEmptyEntries, bool trimEntries)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(value))
            {
                return result;
            }
            foreach (var part in value.Split(separator))
            {
                var item = trimEntries ? part.Trim() : part;
                if (removeEmptyEntries && item.Length == 0)
                {
                    continue;
                }
                result.Add(item);
            }
            return result;
        }
    }
}
