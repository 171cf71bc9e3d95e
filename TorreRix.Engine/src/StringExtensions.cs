/*
 * String extension helpers for the workflow engine. They parse text into engine values such as
 * numbers, integers, dates, booleans and ARGB colours, and they test, clean and encode strings.
 * Parse failures are logged through LoggingTools with the optional WorkflowContext, and a canThrow
 * flag decides whether the error is rethrown or a null result comes back. Colour conversion first
 * passes the input through the theme's ResolveStandardColor before reading hex. The cleaning
 * methods borrow a shared pooled StringBuilder and always return it in a finally block.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using TorreRix.Engine;

namespace TorreRix.Engine
{
	public static partial class StringExtensions
	{
		public static FlowNumeric ToFlowNumeric(this string str)
		{
			return str.ToFlowNumeric(canThrow: true, null);
		}

		public static FlowNumeric ToFlowNumeric(this string str, bool canThrow)
		{
			return str.ToFlowNumeric(canThrow, null);
		}

		/// <summary>
		/// Empty or whitespace input gives null without logging. Commas become dots before parsing
		/// with invariant culture, so "1,5" parses as 1.5, and "1,000" becomes "1.000", which
		/// parses as 1 rather than one thousand.
		/// </summary>
		public static FlowNumeric ToFlowNumeric(this string str, bool canThrow, WorkflowContext workflowContext)
		{
			FlowNumeric result;
			try
			{
				string text = str;
				if (text.IsNullOrWhiteSpace())
				{
					result = null;
				}
				else
				{
					text = text.Replace(',', '.');
					result = (FlowNumeric)decimal.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
			}
			catch (Exception ex)
			{
				// Every parse failure is logged, even when canThrow is false and the caller only
				// receives null.
				LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037994187), str), ex, workflowContext);
				if (canThrow)
				{
					// A bare throw rethrows the original exception with its stack trace intact.
					throw;
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Whitespace input returns null before Path.GetFileName is called. Any exception from
		/// Path.GetFileName is logged with sendLog false and turned into null, so callers never see
		/// the exception.
		/// </summary>
		public static string GetFileName(this string path, WorkflowContext workflowContext)
		{
			if (path.IsNullOrWhiteSpace())
			{
				return null;
			}
			try
			{
				string fileName = Path.GetFileName(path);
				return fileName;
			}
			catch (Exception ex)
			{
				LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037992348), path), ex, sendLog: false, workflowContext);
				return null;
			}
		}

		internal static bool ContainsOpenBrace(this string input)
		{
			return input.ContainsChar('{');
		}

		/// <summary>
		/// Walks the string from num, each time comparing the position of the next '{' with the
		/// position of a looked-up marker string searched from the same point. If the marker does
		/// not start exactly at that brace, the brace counts as unescaped and the method returns
		/// true. Otherwise the scan jumps past the next '}' after the marker, and it returns false
		/// when no braces or no closing '}' remain.
		/// </summary>
		internal static bool HasUnescapedOpenBrace(this string input)
		{
			if (!input.ContainsChar('{'))
			{
				return false;
			}
			int num = 0;
			while (true)
			{
				int num2 = input.IndexOf('{', num);
				if (num2 < 0)
				{
					return false;
				}
				int num3 = input.IndexOf(StreamStateHolder.GetString(-2038034056), num, StringComparison.Ordinal);
				if (num3 != num2)
				{
					return true;
				}
				int num4 = input.IndexOf('}', num3 + 1);
				if (num4 < 0)
				{
					return false;
				}
				num = num4 + 1;
			}
		}

		/// <summary>
		/// Only the first character is checked, for a byte order mark (U+FEFF) or a zero-width
		/// space (U+200B).
		/// </summary>
		internal static bool StartsWithInvisibleMark(this string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return false;
			}
			if (input[0] == '\ufeff')
			{
				return true;
			}
			return input[0] == '\u200b';
		}

		internal static string TrimInvisibleChars(this string input)
		{
			if (input == null)
			{
				return null;
			}
			// Trim removes these marks from both ends but leaves any inside the string.
			return input.Trim('\ufeff', '\u200b');
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool StartsWithTrimmedPrefix(this string input)
		{
			// The invisible marks are trimmed first, so a leading byte order mark does not hide
			// the prefix.
			return TrimInvisibleChars(input).SafeStartsWith(StreamStateHolder.GetString(-2037992396));
		}

		internal static string ToBase64Utf8(this string input)
		{
			if (input == null)
			{
				return null;
			}
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
		}

		/// <summary>
		/// Only '+' and '/' are swapped for their URL-safe forms. The '=' padding stays, and a null
		/// input stays null.
		/// </summary>
		internal static string ToBase64Url(this string input)
		{
			string text = input.ToBase64Utf8();
			if (!text.IsNullOrWhiteSpace())
			{
				return text.Replace('+', '-').Replace('/', '_');
			}
			return text;
		}

		internal static bool IsQuoteChar(this char c)
		{
			if (c == '"')
			{
				return true;
			}
			return c == '\'';
		}

		/// <summary>
		/// Matching is ordinal, so a null input matches a null entry in values. A null or empty
		/// list returns the input unchanged.
		/// </summary>
		internal static string NullIfInList(this string input, string[] values)
		{
			if (values.IsCollectionNullOrEmpty())
			{
				return input;
			}
			foreach (string value in values)
			{
				if (string.Equals(value, input, StringComparison.Ordinal))
				{
					return null;
				}
			}
			return input;
		}

		/// <summary>
		/// Returns '\0' for a null string or an out-of-range index instead of throwing.
		/// </summary>
		internal static char SafeCharAt(this string input, int index)
		{
			if (input == null || index < 0 || index >= input.Length)
			{
				return '\0';
			}
			return input[index];
		}

		/// <summary>
		/// The predicate is bound once and cached in PredicateCache.DigitPredicate, which avoids
		/// creating a delegate on each call. Through AllChars, null or empty input returns true.
		/// </summary>
		internal static bool HasOnlyDigits(this string input)
		{
			Func<char, bool> func = PredicateCache.DigitPredicate;
			if (func == null)
			{
				func = PredicateCache.Instance.IsDigit;
				PredicateCache.DigitPredicate = func;
			}
			return input.AllChars(func);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static bool ContainsChar(this string input, char ch)
		{
			if (input == null)
			{
				return false;
			}
			return input.IndexOf(ch) >= 0;
		}

		internal static int CountChar(this string input, char ch)
		{
			int num = 0;
			if (input == null)
			{
				return num;
			}
			string text = input;
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == ch)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Null or empty input returns true, as with an empty "all" check. Otherwise the scan stops
		/// at the first character the predicate rejects.
		/// </summary>
		internal static bool AllChars(this string input, Func<char, bool> predicate)
		{
			if (string.IsNullOrEmpty(input))
			{
				return true;
			}
			string text = input;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (!predicate(c))
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static List<int> SplitIntegers(this string val, WorkflowContext workflowContext)
		{
			// Uses '¤' as the list separator, matching SplitStrings.
			return val.SplitToInts('¤', workflowContext);
		}

		/// <summary>
		/// Pieces that are empty or whitespace are skipped, so "1¤¤3" yields [1, 3]. Each remaining
		/// piece is parsed with canThrow true, and an empty or null input gives an empty list,
		/// never null.
		/// </summary>
		internal static List<int> SplitToInts(this string input, char separator, WorkflowContext workflowContext)
		{
			List<int> list = new List<int>();
			if (!input.IsNullOrWhiteSpace())
			{
				string[] array = input.Split(new char[1] { separator });
				foreach (string text in array)
				{
					if (!text.IsNullOrWhiteSpace())
					{
						int value = ParsingTools.ParseInt32(text, canThrow: true, workflowContext);
						list.Add(value);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Follows the same skip rules as SplitToInts, but each piece goes through ToFlowNumeric
		/// with canThrow true.
		/// </summary>
		internal static List<FlowNumeric> SplitToFlowNumerics(this string input, char separator, WorkflowContext workflowContext)
		{
			List<FlowNumeric> list = new List<FlowNumeric>();
			if (!input.IsNullOrWhiteSpace())
			{
				string[] array = input.Split(new char[1] { separator });
				foreach (string text in array)
				{
					if (!text.IsNullOrWhiteSpace())
					{
						FlowNumeric value = text.ToFlowNumeric(canThrow: true, workflowContext);
						list.Add(value);
					}
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static List<string> SplitStrings(this string val)
		{
			return val.SplitStrings('¤', false, false);
		}

		/// <summary>
		/// A null context throws ArgumentNullException. A colour that resolves to blank returns
		/// defaultColor, and a resolved value without a leading '#' throws ArgumentException.
		/// </summary>
		public static int HtmlToArgb(this string input, WorkflowContext workflowContext, int defaultColor)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2037992408));
			}
			string text = workflowContext.Engine.Theme.ResolveStandardColor(input);
			if (text.IsNullOrWhiteSpace())
			{
				return defaultColor;
			}
			if (text[0] != '#')
			{
				throw new ArgumentException(StreamStateHolder.GetString(-2037991971));
			}
			// Up to six hex digits get -16777216 (0xFF000000) added, which makes the colour
			// opaque: if "FF0000" parses to 0xFF0000, the result is 0xFFFF0000. Longer values such
			// as "#80FF0000" are taken as-is, so the alpha comes from the string.
			int num = ((text.Length > 7) ? ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, workflowContext) : (-16777216 + ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, workflowContext)));
			return num;
		}

		/// <summary>
		/// Uses the same rules as HtmlToArgb, except that a blank resolved colour gives null
		/// instead of a default.
		/// </summary>
		internal static int? ToNullableArgb(this string input, WorkflowContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2037991943));
			}
			string text = workflowContext.Engine.Theme.ResolveStandardColor(input);
			if (text.IsNullOrWhiteSpace())
			{
				return null;
			}
			if (text[0] != '#')
			{
				throw new ArgumentException(StreamStateHolder.GetString(-2037991971));
			}
			int num = ((text.Length > 7) ? ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, workflowContext) : (-16777216 + ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, workflowContext)));
			int value = num;
			return value;
		}

		/// <summary>
		/// Takes the theme directly instead of a context, so no context is passed to the hex
		/// parser.
		/// </summary>
		internal static int ToArgbOrDefault(this string input, WorkflowTheme theme, int defaultColor)
		{
			if (theme == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2037991950));
			}
			string text = theme.ResolveStandardColor(input);
			if (text.IsNullOrWhiteSpace())
			{
				return defaultColor;
			}
			if (text[0] != '#')
			{
				throw new ArgumentException(StreamStateHolder.GetString(-2037991971));
			}
			int num = ((text.Length <= 7) ? (-16777216 + ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, null)) : ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, null));
			return num;
		}

		/// <summary>
		/// Theme-based variant that returns null for a blank resolved colour.
		/// </summary>
		internal static int? ToNullableArgbFromTheme(this string input, WorkflowTheme theme)
		{
			if (theme == null)
			{
				throw new ArgumentNullException(StreamStateHolder.GetString(-2037991961));
			}
			string text = theme.ResolveStandardColor(input);
			if (text.IsNullOrWhiteSpace())
			{
				return null;
			}
			if (text[0] != '#')
			{
				throw new ArgumentException(StreamStateHolder.GetString(-2037991971));
			}
			int num = ((text.Length > 7) ? ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, null) : (-16777216 + ParsingTools.ParseHexInt32OrDefault(text.Substring(1), canThrow: false, null)));
			int value = num;
			return value;
		}

		internal static string RemoveMatches(this string input, string characters)
		{
			if (input.IsNullOrWhiteSpace())
			{
				return input;
			}
			// The characters argument is placed into the pattern as given, so regex metacharacters
			// in it keep their meaning. A new Regex is built on every call.
			string pattern = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037992040), characters ?? string.Empty);
			Regex regex = new Regex(pattern);
			return regex.Replace(input, string.Empty);
		}

		internal static FlowBoolean ParseFlowBoolean(this string input)
		{
			return (FlowBoolean)ParsingTools.MatchesRegexPrimary(input);
		}

		internal static FlowBoolean ParseFlowBooleanAlt(this string input)
		{
			return (FlowBoolean)ParsingTools.MatchesRegexSecondary(input);
		}

		public static uint ToUInt32(this string str, WorkflowContext workflowContext)
		{
			return ParsingTools.ParseUInt32(str, canThrow: true, workflowContext);
		}

		public static int ToInt32(this string str, WorkflowContext workflowContext)
		{
			return ParsingTools.ParseInt32(str, canThrow: true, workflowContext);
		}

		public static int? ToNullableInt32(this string str, WorkflowContext workflowContext)
		{
			return ParsingTools.ParseNullableInt32(str, canThrow: false, workflowContext);
		}

		public static bool? ToNullableBoolean(this string str)
		{
			// Blank input gives null. Any other text is converted by FlowBoolean.FromString and
			// then cast to bool.
			return str.IsNullOrWhiteSpace() ? ((bool?)null) : ((bool?)FlowBoolean.FromString(str));
		}

		/// <summary>
		/// Tries exact formats in a fixed order, each only when the string's length equals that
		/// pattern's length. Some formats also require a '/' or ':' to be present, and the first
		/// success wins.
		/// </summary>
		public static DateTime? ToDateTime(this string str, WorkflowContext workflowContext)
		{
			if (str.IsNullOrWhiteSpace())
			{
				return null;
			}
			DateTime? dateTime = null;
			if (str.Length == DateTimeTools.DayMonthPattern.Length)
			{
				dateTime = ParsingTools.ParseExactDateTime(str, DateTimeTools.DayMonthPattern, canThrow: false, workflowContext);
			}
			if (!dateTime.HasValue && str.Length == DateTimeTools.FullDateAndTimeFormat.Length)
			{
				dateTime = ParsingTools.ParseExactDateTime(str, DateTimeTools.FullDateAndTimeFormat, canThrow: false, workflowContext);
			}
			if (!dateTime.HasValue && str.Length == DateTimeTools.DateTimePattern.Length)
			{
				dateTime = ParsingTools.ParseExactDateTime(str, DateTimeTools.DateTimePattern, canThrow: false, workflowContext);
			}
			if (!dateTime.HasValue && str.Length == DateTimeTools.FullDateFormat.Length && str.Any('/'))
			{
				dateTime = ParsingTools.ParseExactDateTime(str, DateTimeTools.FullDateFormat, canThrow: false, workflowContext);
			}
			if (!dateTime.HasValue && str.Length == DateTimeTools.ShortTimeFormat.Length && str.Any(':'))
			{
				dateTime = ParsingTools.ParseExactDateTime(str, DateTimeTools.ShortTimeFormat, canThrow: false, workflowContext);
			}
			if (!dateTime.HasValue && str.Length == DateTimeTools.TimePattern.Length && str.Any('/'))
			{
				dateTime = ParsingTools.ParseExactDateTime(str, DateTimeTools.TimePattern, canThrow: false, workflowContext);
			}
			if (!dateTime.HasValue)
			{
				// If no format matched, the text is read as a number of hours added to GetToday's
				// value, so "7.5" gives today plus 7 hours 30 minutes.
				FlowNumeric flowNumeric = str.ToFlowNumeric(canThrow: false, workflowContext);
				if (flowNumeric != (FlowNumeric)null)
				{
					dateTime = DateTimeTools.GetToday(workflowContext).AddHours((double)flowNumeric);
				}
			}
			// As a last resort DateTime.Parse uses invariant culture, and it throws when the text
			// still cannot be read.
			return dateTime ?? DateTime.Parse(str, CultureInfo.InvariantCulture);
		}

		internal static bool IsAsciiChar(this char c)
		{
			return c <= 127;
		}

		/// <summary>
		/// Caches its predicate the same way HasOnlyDigits does, so null or empty input also
		/// returns true.
		/// </summary>
		internal static bool IsAsciiOnly(this string input)
		{
			Func<char, bool> func = PredicateCache.AsciiPredicate;
			if (func == null)
			{
				func = PredicateCache.Instance.IsAscii;
				PredicateCache.AsciiPredicate = func;
			}
			return input.AllChars(func);
		}

		internal static bool IsInteger(this string input)
		{
			if (input.IsNullOrWhiteSpace())
			{
				return false;
			}
			// int.TryParse here uses the current culture, and values outside the int range return
			// false.
			return int.TryParse(input, out var _);
		}

		internal static string RemoveWhitespace(this string input)
		{
			if (input == null)
			{
				return null;
			}
			string text;
			// The pooled builder must not be used after Return, so the result is copied out with
			// ToString before the finally block runs.
			StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
			try
			{
				text = input;
				for (int num = 0; num < text.Length; num++)
				{
					char c = text[num];
					if (!char.IsWhiteSpace(c))
					{
						stringBuilder.Append(c);
					}
				}
				text = stringBuilder.ToString();
			}
			finally
			{
				StringBuilderPool.Shared.Return(stringBuilder);
			}
			return text;
		}

		internal static string RemoveDiacritics(this string input)
		{
			// Input that is ASCII-only or blank returns unchanged and never borrows a builder.
			if (input.IsNullOrWhiteSpace() || input.IsAsciiOnly())
			{
				return input;
			}
			string text;
			StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
			try
			{
				text = input;
				for (int num = 0; num < text.Length; num++)
				{
					char c = text[num];
					switch (c)
					{
					case 'ß':
						stringBuilder.Append(StreamStateHolder.GetString(-2037965358));
						break;
					case 'ï':
						stringBuilder.Append('i');
						break;
					case 'ç':
						stringBuilder.Append('c');
						break;
					case 'Ç':
						stringBuilder.Append('C');
						break;
					case 'ù':
					case 'û':
					case 'ü':
						stringBuilder.Append('u');
						break;
					case 'Ù':
					case 'Û':
					case 'Ü':
						stringBuilder.Append('U');
						break;
					case 'à':
					case 'ä':
						stringBuilder.Append('a');
						break;
					case 'À':
					case 'Ä':
						stringBuilder.Append('A');
						break;
					case 'è':
					case 'é':
					case 'ê':
					case 'ë':
						stringBuilder.Append('e');
						break;
					case 'È':
					case 'É':
					case 'Ê':
					case 'Ë':
						stringBuilder.Append('E');
						break;
					// Non-ASCII characters without a case above are dropped, so "Übér" becomes
					// "Uber" and a character such as 'ñ' disappears.
					default:
						if (c.IsAsciiChar())
						{
							stringBuilder.Append(c);
						}
						break;
					}
				}
				text = stringBuilder.ToString();
			}
			finally
			{
				StringBuilderPool.Shared.Return(stringBuilder);
			}
			return text;
		}

		internal static string ReplaceDelimited(this string input, string tag, string replacementTag)
		{
			// The tag is not escaped, so it becomes part of the regex. In the replacement, '$'
			// sequences in replacementTag are read as substitutions.
			string pattern = StreamStateHolder.GetString(-2037992005) + tag + StreamStateHolder.GetString(-2037992013);
			return Regex.Replace(input, pattern, StreamStateHolder.GetString(-2037992005) + tag + StreamStateHolder.GetString(-2037992106) + replacementTag);
		}

		[Serializable]
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// Filled lazily on first use by HasOnlyDigits and shared by all later calls.
			/// </summary>
			public static Func<char, bool> DigitPredicate;

			public static Func<char, bool> AsciiPredicate;

			/// <summary>
			/// Single shared object whose methods are bound into the cached predicates.
			/// </summary>
			public static readonly PredicateCache Instance = new PredicateCache();
		}
	}
}
