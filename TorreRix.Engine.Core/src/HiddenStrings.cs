using System.Globalization;

namespace TorreRix.Engine.Core
{
    /// <summary>
    /// The code's hidden strings: each number stands for its own digits (no decoding).
    /// </summary>
    internal static class l
    {
        internal static string bf(int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }
    }
}
