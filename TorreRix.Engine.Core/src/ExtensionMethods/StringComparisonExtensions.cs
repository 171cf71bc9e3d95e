namespace TorreRix.Engine.Core.ExtensionMethods
{
    public static class StringComparisonExtensions
    {
        /// <summary>
        /// Both texts are given (not null) and equal, case included.
        /// </summary>
        public static bool SafeEqualsEnsureNotNull(this string value, string other)
        {
            return value != null && other != null && string.Equals(value, other, System.StringComparison.Ordinal);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
