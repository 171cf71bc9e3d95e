using System;
using System.Collections.Generic;
using System.Linq;

namespace TorreRix.Engine.Core.ExtensionMethods
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// The first item, or default(T) for a null or empty sequence.
        /// </summary>
        public static T SafeFirstItem<T>(this IEnumerable<T> source)
        {
            if (source == null)
            {
                return default(T);
            }
            foreach (var item in source)
            {
                return item;
            }
            return default(T);
        }

        /// <summary>
        /// Removes every item after the given index; the item at index stays.
        /// </summary>
        public static void TruncateAfter<T>(this List<T> list, int index)
        {
            int start = Math.Max(index + 1, 0);
            if (start < list.Count)
            {
                list.RemoveRange(start, list.Count - start);
            }
        }

        /// <summary>
        /// True when the two sequences share at least one item; a null sequence shares none.
        /// </summary>
        public static bool IntersectAny<T>(this IEnumerable<T> source, IEnumerable<T> items)
        {
            if (source == null || items == null)
            {
                return false;
            }
            return items.Any(source.Contains);
        }
    }
}
