namespace TorreRix.Engine
{
    using System.Collections;

    public static partial class CollectionExtensions
    {
        /// <summary>
        /// Removes every item after the given index; the item at index stays (as the generic
        /// List overload of the core). A null list is left alone.
        /// </summary>
        public static void TruncateAfter(this IList list, int index)
        {
            if (list == null)
            {
                return;
            }
            int start = index < 0 ? 0 : index + 1;
            for (int i = list.Count - 1; i >= start; i--)
            {
                list.RemoveAt(i);
            }
        }
    }
}
