/*
 * Extension helpers that treat a StringBuilder as a text buffer: UTF-8 export, separator-aware
 * appending, character and substring search, and in-place removal. Each search method takes a
 * string snapshot of the buffer and scans it linearly from a start index, returning -1 when
 * nothing is found, so positions refer to the buffer as it was at call time. The Contains methods
 * wrap those searches starting from index 0.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using TorreRix.Engine.Core;

namespace TorreRix.Engine {

    public static class StringBuilderExtensions {

        #region Public members

        internal static byte[] ToUtf8Bytes(this StringBuilder sb) {
            var encoding = Encoding.UTF8;

            // Encoding.GetBytes writes no byte-order mark, so the bytes hold only the encoded
            // text.
            return encoding.GetBytes(sb.ToString());
        }

        internal static MemoryStream ToMemoryStream(this StringBuilder sb) {
            // The stream wraps the encoded bytes and starts at position 0.
            return new MemoryStream(sb.ToUtf8Bytes());
        }

        /// <summary>
        /// Appends an object to a StringBuilder with a separator
        /// </summary>
        public static void AppendWithSeparator(this StringBuilder sb, object obj, char separator) {
            // A null object appends nothing and returns before the buffer is checked, so a null
            // buffer only throws when there is something to append.
            if (obj == null) return;

            if (sb == null) throw new ArgumentNullException(Messages.STRING_BUILDER_NULL);

            var currentLength = sb.Length;
            // The separator goes in only between items: appending "b" with ',' to an empty buffer
            // gives "b", and to "a" gives "a,b".
            if (currentLength > 0)
                sb.Append(separator);

            sb.Append(obj);
        }

        /// <summary>
        /// Appends an object to a StringBuilder with a separator
        /// </summary>
        public static void AppendWithSeparator(this StringBuilder sb, string text, string separator) {
            if (sb == null) throw new ArgumentNullException(Messages.STRING_BUILDER_NULL);

            var currentLength = sb.Length;
            // A null separator joins with nothing; the text is still appended even when it is
            // null, in which case any separator added above stands alone.
            if (currentLength > 0 && separator != null)
                sb.Append(separator);

            sb.Append(text);
        }

        /// <summary>
        /// Writes the first item without a separator and puts the separator before each later one,
        /// so [1, 2, 3] with "," appends "1,2,3"; existing buffer text is not separated from the
        /// first item.
        /// </summary>
        internal static void AppendJoined(this StringBuilder sb, IList list, string separator) {
            if (list.IsListNullOrEmpty()) return;
            sb.Append(list[0]);

            for (int i = 1; i < list.Count; ++i) {
                if (separator != null)
                    sb.Append(separator);
                sb.Append(list[i]);
            }
        }

        internal static bool ContainsChar(this StringBuilder sb, char value) {
            return IndexOfChar(sb, value, 0) != -1;
        }

        internal static bool ContainsEither(this StringBuilder sb, char value1, char value2) {
            return IndexOfEither(sb, value1, value2, 0) != -1;
        }

        internal static bool ContainsText(this StringBuilder sb, string value) {
            return IndexOfText(sb, value, 0) != -1;
        }

        internal static string Substring(this StringBuilder sb, int startIndex, int lenght) {
            // Arguments are a start index and a length, and a range past the buffer end makes
            // ToString throw.
            return sb.ToString(startIndex, lenght);
        }

        internal static int IndexOfEither(this StringBuilder sb, char value1, char value2, int startIndex) {
            var a = sb.ToString();

            for (int i = startIndex; i < a.Length; ++i) {
                if (a[i] == value1 || a[i] == value2) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Find a given character from a start position
        /// </summary>
        /// <returns>The position of the character found, otherwise -1</returns>
        internal static int IndexOfChar(this StringBuilder sb, char value, int startIndex) {
            var a = sb.ToString();

            for (int i = startIndex; i < a.Length; ++i) {
                if (a[i] == value) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Keeps a depth counter: each valueToClose raises it and each valueToFind either returns
        /// when the depth is 0 or lowers it. With valueToFind ')' and valueToClose '(' on "(x))"
        /// from 0, depth goes 1, back to 0 at index 2, and index 3 is returned.
        /// </summary>
        internal static int IndexOfUnnestedChar(this StringBuilder sb, char valueToFind, char valueToClose, int startIndex) {
            var recursivityPoint = 0;
            var a = sb.ToString();

            for (int i = startIndex; i < a.Length; ++i) {
                if (a[i] == valueToFind) {
                    if (recursivityPoint == 0) return i;
                    recursivityPoint--;
                }
                else if (a[i] == valueToClose) {
                    recursivityPoint++;
                }
            }
            return -1;
        }
        /// <summary>
        /// Removes text from an initial position
        /// </summary>
        internal static StringBuilder TruncateAt(this StringBuilder sb, int startIndex) {
            // Keeps the first startIndex characters, so "abcdef" truncated at 2 becomes "ab".
            return sb.Remove(startIndex, sb.Length - startIndex);
        }

        internal static StringBuilder RemoveLeading(this StringBuilder sb, int endIndex) {
            // Drops the first endIndex characters, so "abcdef" with 2 becomes "cdef".
            return sb.Remove(0, endIndex);
        }

        /// <summary>
        /// Finds a pattern in StringBuilder
        /// </summary>
        /// <param name="source">The source (this)</param>
        /// <param name="value">The value to found</param>
        /// <param name="startIndex">The start position to search</param>
        /// <returns>Position where the value is found, otherwise -1</returns>
        internal static int IndexOfText(this StringBuilder source, string value, int startIndex) {
            // A null or empty pattern is never found.
            if (string.IsNullOrEmpty(value)) return -1;

            var text = source.ToString();
            // Last start index that leaves room for the whole pattern plus one: "abcab" with "ab"
            // gives 4, so i runs 0 to 3 and 0 is returned; a pattern longer than the text makes
            // the loop skip and returns -1.
            var lll = text.Length - value.Length + 1;
            for (int i = startIndex; i < lll; ++i) {
                if (text[i] == value[0]) {
                    int j = 1;
                    for (; j < value.Length; ++j) {
                        if (text[i + j] != value[j])
                            break;
                    }
                    if (j == value.Length) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// An empty text matches at any startIndex up to the buffer length; case-insensitive
        /// comparison lowers each character with char.ToLower, which follows the current culture.
        /// </summary>
        internal static bool MatchesAt(this StringBuilder sb, string text, int startIndex, bool ignoreCase) {
            if (text == null) return false;

            var containsResult = true;
            var bufferSb = sb.ToString();
            // Text running past the buffer end does not match.
            if (startIndex + text.Length > bufferSb.Length) return false;
            for (int i = startIndex; i < (startIndex + text.Length); ++i) {
                if (!ignoreCase && bufferSb[i] != text[i - startIndex]) {
                    containsResult = false;
                    break;
                }
                else if (ignoreCase && char.ToLower(bufferSb[i]) != char.ToLower(text[i - startIndex])) {
                    containsResult = false;
                    break;
                }
            }
            return containsResult;
        }

        internal static bool IsEmptyOrNull(this StringBuilder sb) {
            // A null builder counts as empty.
            if (sb != null)
                return sb.Length <= 0;

            return true;
        }

        internal static void ClearContent(this StringBuilder sb) {
            sb.Remove(0, sb.Length);
        }


        #endregion Public members

    }
}
