using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TorreRix.Engine
{
    /// <summary>
    /// String helpers that accept null: a null string stays null (or gives false, 0).
    /// </summary>
    public static partial class StringExtensions
    {
        public static string SafeTrim(this string input) => input?.Trim();

        public static string SafeToLower(this string input) => input?.ToLowerInvariant();

        public static string SafeToUpper(this string input) => input?.ToUpperInvariant();

        internal static int SafeLength(this string input) => input == null ? 0 : input.Length;

        internal static bool SafeStartsWith(this string input, string value) => input != null && value != null && input.StartsWith(value, StringComparison.Ordinal);

        public static bool SafeContains(this string input, string value) => input != null && value != null && input.Contains(value, StringComparison.Ordinal);

        internal static bool SafeEndsWith(this string input, string value) => input != null && value != null && input.EndsWith(value, StringComparison.Ordinal);

        internal static bool StartsWithAny(this string input, string[] values) => values != null && values.Any(v => input.SafeStartsWith(v));

        /// <summary>
        /// The first length characters (all of a shorter string).
        /// </summary>
        public static string SafeLeft(this string input, int length)
        {
            if (input == null || input.Length <= length)
                return input;
            return input.Substring(0, Math.Max(0, length));
        }

        /// <summary>
        /// The string cut to maxLength characters, ending with "..." when it was longer.
        /// </summary>
        internal static string EllipsisCutString(this string input, int maxLength)
        {
            if (input == null || input.Length <= maxLength)
                return input;
            return input.Substring(0, Math.Max(0, maxLength)) + "...";
        }

        /// <summary>
        /// True when the string is one of values.
        /// </summary>
        internal static bool Any(this string input, string[] values) => values != null && values.Contains(input, StringComparer.Ordinal);

        public static bool Any(this string input, string value, params string[] others) => input == value || Any(input, others);

        /// <summary>
        /// True when the string holds the character.
        /// </summary>
        internal static bool Any(this string input, char value) => input != null && input.IndexOf(value) >= 0;

        /// <summary>
        /// The '¤'-free split of a text on one separator (no entry removed, none trimmed).
        /// </summary>
        internal static System.Collections.Generic.List<string> SplitStrings(this string input, char separator) => Core.ExtensionMethods.StringExtensions.SplitStrings(input, separator, false, false);

        private sealed partial class PredicateCache
        {
            internal bool IsDigit(char c) => char.IsDigit(c);

            internal bool IsAscii(char c) => c < 128;
        }

        /// <summary>
        /// A character a user entry must not keep: a control character other than a line break
        /// or a tab (scanners and keyboards may send them).
        /// </summary>
        internal static bool IsUserEntryForbiddenCharacter(this char c) => char.IsControl(c) && c != '\n' && c != '\r' && c != '\t';

        internal static bool ContainsWhiteSpace(this string input) => input != null && input.Any(char.IsWhiteSpace);

        /// <summary>
        /// Null, empty, white space, or only invisible marks.
        /// </summary>
        internal static bool IsNullOrWhiteSpaceExtended(this string input) => string.IsNullOrWhiteSpace(input) || string.IsNullOrWhiteSpace(input.TrimInvisibleChars());

        public static bool IsHttpOrHttpsUrl(this string input)
        {
            return Uri.TryCreate(input, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// string.Format with the invariant culture.
        /// </summary>
        internal static string F(this string format, params object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);

        internal static T ToEnum<T>(this string input) where T : struct => (T)Enum.Parse(typeof(T), input, true);

        internal static string RemoveUserEntryForbiddenCharacters(this string input) => MiscTools.RemoveUserEntryForbiddenCharacters(input);

        /// <summary>
        /// A date written in the invariant or round-trip form, or null.
        /// </summary>
        internal static DateTime? ParseDateTimeResolved(this string input)
        {
            DateTime value;
            if (DateTime.TryParse(input, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value))
                return value;
            return null;
        }

        /// <summary>
        /// The text with every value encrypted by EncryptionTool (which starts with its prefix)
        /// replaced by stars, for the log.
        /// </summary>
        internal static string MaskEncryptedString(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            var prefix = Regex.Escape(StreamStateHolder.GetString(-2037981719));
            return Regex.Replace(input, prefix + "[^\"\\s,}]*", "***");
        }

        /// <summary>
        /// True when a (a number) is a multiple of b.
        /// </summary>
        internal static bool IsMultipleOf(string a, string b, WorkflowContext context)
        {
            var divisor = Tools.DoubleTools.FromString(b, context);
            return divisor != 0 && Tools.DoubleTools.FromString(a, context) % divisor == 0;
        }
    }
}
