using System.Globalization;

namespace TorreRix.CommonModern
{
    /// <summary>
    /// The code's hidden strings: an entry stands for its own number's digits, nothing else.
    /// </summary>
    internal static class LookupTables
    {
        internal static string df(int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }
    }
}
