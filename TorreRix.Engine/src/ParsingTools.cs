using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TorreRix.Engine
{
    /// <summary>
    /// Parsing and other string tools.
    /// </summary>
    public static partial class ParsingTools
    {
        #region Methods

        #region Internal Methods

        #region Validators

        /// <summary>
        /// Returns null both when the array itself is null or empty and when every inner list is
        /// null or empty.
        /// </summary>
        internal static List<T> FirstNonEmptyList<T>(List<T>[] ary)
        {
            if (!ary.IsCollectionNullOrEmpty())
            {
                return ary.FirstOrDefault(el => !el.IsCollectionNullOrEmpty());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks if the collection has the same values.
        /// </summary>
        /// <param name="ary">The collection that will be checked for the same values.</param>
        /// <returns>Collection has the same values.</returns>
        internal static bool AreAllNumericEqual(FlowNumeric[] ary)
        {
            // An empty or null set counts as all equal, so callers get true rather than an error.
            if (ary.IsCollectionNullOrEmpty())
            {
                return true;
            }
            var leader = ary.First();
            return ary.Skip(1)
                .All(x => x.Equals(leader));
        }

        /// <summary>
        /// Returns zero for a null or empty array; each item is tested through its own truth
        /// conversion.
        /// </summary>
        internal static int CountTrue(FlowBoolean[] ary)
        {
            var result = 0;
            if (ary.IsCollectionNullOrEmpty())
            {
                return result;
            }
            foreach (var item in ary)
            {
                if (item)
                {
                    ++result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first element that is not null, or null when there is none.
        /// </summary>
        internal static FlowBoolean FirstNonNullBoolean(FlowBoolean[] ary)
        {
            if (ary.IsCollectionNullOrEmpty())
            {
                return null;
            }
            foreach (var item in ary)
            {
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Provides the first non-null value from a collection of nullable values.
        /// </summary>
        /// <typeparam name="T">The .NET type for the elements of the collection.</typeparam>
        /// <param name="ary">The nullable collection.</param>
        /// <returns>The first non-null value, or null if they are all null.</returns>
        internal static T? FirstHasValue<T>(T?[] ary) where T : struct
        {
            if (ary.IsCollectionNullOrEmpty())
            {
                return null;
            }
            foreach (var item in ary)
            {
                if (item.HasValue)
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Whitespace-only strings are skipped as well as nulls, so " " is never returned.
        /// </summary>
        internal static string FirstNonBlank(params string[] ary)
        {
            if (ary.IsCollectionNullOrEmpty())
            {
                return null;
            }
            foreach (var item in ary)
            {
                if (!item.IsNullOrWhiteSpace())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Joins the string representations of a collection of objects with a separator.
        /// </summary>
        /// <param name="separator">The separator between joined strings.</param>
        /// <param name="values">A collection of objects to convert and join.</param>
        /// <returns>The joined string, or an empty string if the collection is null or empty.</returns>
        internal static string JoinWithSeparator(char separator, object[] values)
        {
            if (values.IsCollectionNullOrEmpty())
            {
                return string.Empty;
            }
            // A single value skips the pooled builder; a null single element would throw here
            // rather than append nothing.
            if (values.Length == 1)
            {
                return values[0].ToString();
            }

            var sb = StringBuilderPool.Shared.Get();
            try
            {
                foreach (var value in values)
                {
                    // The separator goes before every value except the first, so { 1, 2, 3 } with
                    // ',' gives "1,2,3"; a value whose text is empty at the start leaves the
                    // builder empty, so no separator precedes the next value.
                    if (sb.Length > 0)
                    {
                        sb.Append(separator);
                    }
                    sb.Append(value);
                }
                return sb.ToString();
            }
            finally
            {
                // The builder goes back to the pool even when an append throws, and only after
                // ToString has copied its text.
                StringBuilderPool.Shared.Return(sb);
            }
        }

        internal static bool MatchesRegexPrimary(string value)
        {
            // Blank input is rejected before the regex runs, so it never matches.
            return !value.IsNullOrWhiteSpace() && Regex.IsMatch(value, StreamStateHolder.GetString(-2037994268));
        }

        internal static bool MatchesRegexSecondary(string value)
        {
            return !value.IsNullOrWhiteSpace() && Regex.IsMatch(value, StreamStateHolder.GetString(-2037994102));
        }

        #endregion Validators

        internal static string SubstringRange(string st, int startIndex, int length)
        {
            // Copies length characters starting at startIndex; out-of-range arguments throw from
            // the StringBuilder constructor.
            var result = new StringBuilder(st, startIndex, length, length).ToString();
            return result;
        }

        internal static string[] RegexSplit(string s, string pattern)
        {
            // IgnorePatternWhitespace means literal spaces in the pattern are ignored, so patterns
            // must escape any space they need to match.
            Regex r = new Regex(pattern, RegexOptions.IgnorePatternWhitespace);
            return r.Split(s);
        }

        internal static string[] SplitDelimitedFields(string value, char splitChar, bool useQuotes, bool trimmed)
        {
            string[] result;
            if (!useQuotes)
            {
                // Without quote handling a delimiter inside quotes still splits the field.
                result = value.Split(splitChar);
                if (!trimmed)
                {
                    return result;
                }
            }
            else
            {
                // The delimiter is swapped for '¤' so the fixed pattern below works for any split
                // character; a '¤' already in the input is then treated as a delimiter too.
                value = value.Replace(splitChar, '¤');
                result = ParsingTools.RegexSplit(value, @"((?<=^|¤)(""[^""]*(""""[^""]*)*""|[^¤]*))");
            }
            for (int i = 0; i < result.Length; i++)
            {
                // A quoted field loses its first and last characters, so "\"ab\"" becomes "ab";
                // doubled quotes inside are left as they are.
                if (useQuotes && result[i].Length > 0 && result[i][0] == '"')
                {
                    result[i] = trimmed ? SubstringRange(result[i], 1, result[i].Length - 2).SafeTrim()
                        : SubstringRange(result[i], 1, result[i].Length - 2);
                }
                else if (trimmed)
                {
                    result[i] = result[i].SafeTrim();
                }
            }
            return result;
        }

        #endregion Internal Methods

        #region Public Methods

        #region Numeric Types

        /// <summary>
        /// Determines whether this string value represents an unsigned integer.
        /// </summary>
        /// <param name="val">The string value to check.</param>
        /// <returns>true if it is an unsigned integer value; otherwise, false.</returns>
        public static bool IsUint(string val)
        {
            // Parses with the current culture; the parsed value is discarded.
            return uint.TryParse(val, out var ui);
        }

        /// <summary>
        /// Parses an integer string value, assuming it could be in hex form ("0x012AB") when it has the optional prefix.
        /// </summary>
        /// <param name="val">The string value to parse.</param>
        /// <param name="canThrow">true to throw exception if unable to parse; otherwise, false.</param>
        /// <param name="workflowContext">The workflow context to log warning in case of failure to parse.</param>
        /// <returns>The equivalent integer value of the string.</returns>
        internal static int ParseHexInt32OrDefault(string val, bool canThrow, WorkflowContext workflowContext)
        {
            try
            {
                string s = val;
                // Both prefix cases are stripped only once, so "0x0x1" still fails to parse.
                if (s.SafeStartsWith("0x"))
                {
                    s = s.Substring(2);
                }
                else if (s.SafeStartsWith("0X"))
                {
                    s = s.Substring(2);
                }

                // HexNumber allows no sign, so "-1" fails, but "FFFFFFFF" parses to -1 because the
                // bits are read as a signed value.
                return Int32.Parse(s, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture,
                    "Unable to parse({0})", val), ex, workflowContext);
                if (canThrow)
                {
                    // Rethrows after logging, so a failure is logged whether or not it throws.
                    throw;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Converts a string value to its signed 32-bit integer equivalent.
        /// </summary>
        /// <param name="s">The string value to convert.</param>
        /// <param name="canThrow">true to throw exception if unable to parse; otherwise, false.</param>
        /// <returns>A signed integer value.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int ParseInt32(this string s, bool canThrow)
        {
            return ParsingTools.ParseInt32(s, canThrow, null);
        }

        /// <summary>
        /// Converts a string to its unsigned 32-bit integer equivalent.
        /// </summary>
        /// <param name="s">The string value to convert.</param>
        /// <param name="canThrow">true to throw exception if unable to parse; otherwise, false.</param>
        /// <param name="workflowContext">The workflow context to log warning in case of failure to parse.</param>
        /// <returns>An unsigned integer value, or zero if the unable to parse and canThrow is false.</returns>
        public static uint ParseUInt32(string s, bool canThrow, WorkflowContext workflowContext)
        {
            uint result;
            try
            {
                // Blank or null input returns zero without logging; negative or too-large values
                // throw OverflowException and follow the catch path.
                result = s.IsNullOrWhiteSpace() ? 0u : Convert.ToUInt32(s, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Unable to parse({0})", s);
                LoggingTools.LogWarn(message, ex, workflowContext);
                if (canThrow)
                {
                    throw;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a string to its signed 32-bit integer equivalent.
        /// </summary>
        /// <param name="s">The string value to convert.</param>
        /// <param name="canThrow">true to throw exception if unable to parse; otherwise, false.</param>
        /// <param name="workflowContext">The workflow context to log warning in case of failure to parse.</param>
        /// <returns>A signed integer value, or zero if the unable to parse and canThrow is false.</returns>
        public static int ParseInt32(string s, bool canThrow, WorkflowContext workflowContext)
        {
            int result;
            try
            {
                // Blank or null input returns zero without logging, so zero cannot tell blank from
                // a failed parse when canThrow is false.
                result = s.IsNullOrWhiteSpace() ? 0 : Convert.ToInt32(s, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Unable to parse({0})", s);
                LoggingTools.LogWarn(message, ex, workflowContext);
                if (canThrow)
                {
                    throw;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a string to its nullable signed 32-bit integer equivalent.
        /// </summary>
        /// <param name="s">The string value to convert; if empty or purely whitespace will become a null value.</param>
        /// <param name="canThrow">true to throw exception if unable to parse; otherwise, false.</param>
        /// <param name="workflowContext">he workflow context to log warning in case of failure to parse.</param>
        /// <returns>A nullable signed integer value.</returns>
        public static int? ParseNullableInt32(this string s, bool canThrow = false, WorkflowContext workflowContext = null)
        {
            int? value;
            try
            {
                // Blank becomes null rather than zero, unlike ParseInt32.
                if (!s.IsNullOrWhiteSpace())
                {
                    value = Convert.ToInt32(s, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = null;
                }
            }
            catch (Exception ex)
            {
                LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Unable to parse({0})", s), ex, workflowContext);
                if (canThrow)
                {
                    throw;
                }
                else
                {
                    value = null;
                }
            }
            return value;
        }

        #endregion Numeric Types

        #region DateTime Types

        internal static DateTime? ParseExactDateTime(string dateVal, string format, bool canThrow, WorkflowContext workflowContext)
        {
            DateTime? value;
            try
            {
                if (!dateVal.IsNullOrWhiteSpace())
                {
                    // The exact format is required; any other layout falls through to the numeric
                    // fallback below.
                    value = DateTime.ParseExact(dateVal, format, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = null;
                }
            }
            catch (Exception ex)
            {
                // A plain number is taken as an hour offset from today, so "6" gives today plus
                // six hours; only non-numeric text is logged as a failure.
                var parsingValue = dateVal.ToFlowNumeric(false, workflowContext);
                if (parsingValue != null)
                {
                    value = DateTimeTools.GetToday(workflowContext).AddHours((double)parsingValue);
                }
                else
                {
                    LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "Unable to parse({0})", dateVal), ex, workflowContext);
                    if (canThrow)
                    {
                        throw;
                    }
                    else
                    {
                        value = null;
                    }
                }
            }
            return value;
        }
        #endregion

        /// <summary>
        /// Parses a string to extract the Enum value that it represents, ignoring case.
        /// </summary>
        /// <param name="val">The string to parse.</param>
        /// <param name="enumType">The Enum type to parse.</param>
        /// <returns>The Enum value represented by the string.</returns>
        [System.Diagnostics.DebuggerHidden]
        private static object Parse(string val, Type enumType)
        {
            // Blank input returns the boxed int zero, not a value of enumType.
            if (val.IsNullOrWhiteSpace()) { return 0; }
            try
            {
                return Enum.Parse(enumType, val, true);
            }
            catch (ArgumentException)
            {
                // Description text is tried only after name parsing fails; if that also fails, the
                // original exception is rethrown.
                var parsedDescriptions = TryParseDescriptions(val, enumType);
                if (parsedDescriptions != null)
                {
                    return parsedDescriptions;
                }
                throw;
            }
        }

        /// <summary>
        /// Parses a string to extract the Enum value that it represents.
        /// </summary>
        /// <typeparam name="T">The name of the Enum type to parse.</typeparam>
        /// <param name="val">The string to parse.</param>
        /// <returns>The Enum value represented by the string.</returns>
        [System.Diagnostics.DebuggerHidden]
        private static object Parse<T>(string val) where T : struct
        {
            if (val.IsNullOrWhiteSpace()) { return default(T); }
            T enumVal;
            // Unlike the non-generic overload, this match is case-sensitive.
            if (Enum.TryParse(val, out enumVal))
            {
                return enumVal;
            }
            var parsedDescriptions = TryParseDescriptions(val, typeof(T));
            if (parsedDescriptions != null)
            {
                return parsedDescriptions;
            }
            // Throws with the raw value as the message when neither a name nor a description
            // matches.
            throw new ArgumentException(val);
        }

        /// <summary>
        /// Parses a string value to get an Enum value, ignoring case.
        /// </summary>
        /// <param name="val">The string to parse.</param>
        /// <param name="enumType">The Enum type to parse.</param>
        /// <returns>The Enum value represented by the string.</returns>
        [System.Diagnostics.DebuggerHidden]
        internal static object ParseEnumFlags(string val, Type enumType)
        {
            if (!StringExtensions.ContainsChar(val, ' '))
            {
                return Parse(val, enumType);
            }
            else
            {
                var strValues = val.SplitStrings(' ', false, false);
                // Each space-separated part is parsed on its own and ORed as an int, so "A B"
                // yields A | B; enums not backed by int fail the cast.
                return strValues.Aggregate(0, (flags, s) => flags | (int)Parse(s, enumType));
            }
        }

        /// <summary>
        /// Parses a string value to get an Enum value.
        /// </summary>
        /// <typeparam name="T">The name of the Enum type to parse.</typeparam>
        /// <param name="val">The string to parse.</param>
        /// <returns>The Enum value represented by the string.</returns>
        internal static T ParseFlagsValue<T>(string val) where T : struct
        {
            if (!StringExtensions.ContainsChar(val, ' '))
            {
                return (T)Parse<T>(val);
            }
            else
            {
                var strValues = val.SplitStrings(' ', false, false);
                int aggregatedValue = 0;
                // The aggregate is boxed before the cast back to T, since an int cannot be cast to
                // T directly.
                return (T)(object)strValues.Aggregate(aggregatedValue, (flags, s) => flags | (int)Parse<T>(s));
            }
        }

        [System.Diagnostics.DebuggerHidden]
        internal static bool TryParseEnum<T>(this string val, out T result) where T : struct
        {
            if (val.IsNullOrWhiteSpace())
            {
                result = default(T);
                return false;
            }
            try
            {
                // Case-sensitive name match is tried first; the description lookup only runs when
                // that fails.
                if (Enum.TryParse(val, out result))
                {
                    return true;
                }
                object descriptionsResult = TryParseDescriptions(val, typeof(T));
                if (descriptionsResult == null)
                {
                    return false;
                }
                result = (T)descriptionsResult;
                return true;
            }
            catch (Exception)
            {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Parses one to four space-separated numbers into edge values.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="top">The top value.</param>
        /// <param name="right">The right value.</param>
        /// <param name="bottom">The bottom value.</param>
        /// <param name="left">The left value.</param>
        [System.Diagnostics.DebuggerHidden]
        internal static void AssignNullableInts(string str, ref int? top, ref int? right, ref int? bottom, ref int? left)
        {
            // Count follows CSS-style shorthand: one value for all sides, two for vertical and
            // horizontal, four clockwise from top.
            var numbers = StringExtensions.SplitToFlowNumerics(str, ' ', null);
            switch (numbers.Count)
            {
                case 0: return;
                case 1:
                    int val = (int)numbers[0];
                    left = right = top = bottom = val;
                    return;
                case 2:
                    top = (int)numbers[0];
                    right = (int)numbers[1];
                    bottom = (int)numbers[0];
                    left = (int)numbers[1];
                    return;
                case 3:
                    // With three values the middle one is used for both left and right, so "1 2 3"
                    // gives top 1, left 2, right 2, bottom 3.
                    top = (int)numbers[0];
                    left = (int)numbers[1];
                    right = (int)numbers[1];
                    bottom = (int)numbers[2];
                    return;
                case 4:
                    top = (int)numbers[0];
                    right = (int)numbers[1];
                    bottom = (int)numbers[2];
                    left = (int)numbers[3];
                    return;
            }
            // Five or more numbers end up here; the values passed by ref are left unchanged.
            throw new InvalidOperationException(string.Format("Unable to parse numbers, using more than 4 bits({0})", str));
        }
        #endregion Public Methods
        #endregion Methods
    }
}
