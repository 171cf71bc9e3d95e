using TorreRix.Engine.Core.ExtensionMethods;
using System;
using System.Linq;
using System.Collections.Generic;

namespace TorreRix.Engine
{
    public static partial class EncryptionTool
    {
        /// <summary>
        /// Returns the output of Compression.gjo in reverse byte order.
        /// </summary>
        public static byte[] Encrypt(byte[] bytes)
        {
            return Compression.gjo(bytes).Reverse().ToArray();
        }

        /// <summary>
        /// Reverses the input before Compression.gjp sees it.
        /// </summary>
        public static byte[] Decrypt(byte[] bytes)
        {
            return Compression.gjp(bytes.Reverse().ToArray());
        }

        /// <summary>
        /// Each ReplaceDelimited pass works on the previous pass's output, so the order of the ten
        /// passes matters. All of them use the same replacement string.
        /// </summary>
        internal static string ObfuscateKeywords(this string json)
        {
            if (WorkflowConfiguration.DisableSensibleKeywordJsonObfuscation || json.IsNullOrWhiteSpace()) return json;

            var result = json;
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037947470), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037982147), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037982158), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037945162), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037947564), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037947488), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037982173), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037947854), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037981751), StreamStateHolder.GetString(-2037982198));
            result = StringExtensions.ReplaceDelimited(result, StreamStateHolder.GetString(-2037981702), StreamStateHolder.GetString(-2037982198));
            return result;
        }

        /// <summary>
        /// The second character sets both the Base64 start offset and the key. With 'q', the key is
        /// 16, so decoding starts at index 16. The key then becomes 4 and then 128, so 127 is
        /// inserted at the front. Next it becomes 8, so bytes[8] drops by 127-8-22=97, wrapping as
        /// a byte, and 241 is inserted at index 7. If the list is shorter than the computed index,
        /// the call throws.
        /// </summary>
        internal static string Decrypt(string exp)
        {
            if (!HasEncryptionPrefix(exp))  return exp;

            byte charkey = (byte)(exp[1] - 'a');
            var bytes = DecodeBase64(exp, charkey);

            var charKey5 = (byte)(charkey >> 2);
            charkey = charKey5;
            ReverseBytes(bytes);

            charkey = (byte)(charkey << 5);
            Insert(bytes, 0, (byte)(charkey - 1));

            charkey = (byte)(charkey >> 4);
            var charKeyPlus = bytes[0];
            bytes[charkey] -= (byte)(charKeyPlus - charkey - 22);
            Insert(bytes, charkey - 1, (byte)(charkey + 106 + charKeyPlus));

            var result = BytesToString(bytes);

            return result;
        }

        /// <summary>
        /// Byte 3 is raised by 7 before the first two bytes are removed, so the changed byte ends
        /// at index 1. The Compression.gjo output therefore needs at least four bytes.
        /// </summary>
        internal static string EncryptString(string exp)
        {
            if (WorkflowConfiguration.GetDisableSessionRestore() || string.IsNullOrEmpty(exp)) return exp;

            var bytes = StringToBytes(exp);
            bytes[3] = (byte)(bytes[3] + 7);

            RemoveRange(bytes, 0, 2);

            ReverseBytes(bytes);

            return StreamStateHolder.GetString(-2037981719) + GetBase64Encoder()(ToArray(bytes));
        }


        private static void Insert(IList<byte> bytes, int index, byte insertByte)
        {
            bytes.Insert(index, insertByte);
        }

        /// <summary>
        /// Ordinal comparison keeps culture settings out of the match. Null or empty input gives
        /// false.
        /// </summary>
        private static bool HasEncryptionPrefix(string exp)
        {
            return !string.IsNullOrEmpty(exp) && exp.StartsWith(StreamStateHolder.GetString(-2037981719), StringComparison.Ordinal);
        }

        private static void RemoveRange(List<byte> bytes, int index, int count)
        {
            bytes.RemoveRange(index, count);
        }

        private static string BytesToString(List<byte> bytes)
        {
            return Compression.aaek(ToArray(bytes));
        }

        private static List<byte> StringToBytes(string json)
        {
            return new List<byte>(Compression.gjo(json));
        }

        private static byte[] ToArray(List<byte> bytes)
        {
            return bytes.ToArray();
        }

        /// <summary>
        /// List.Reverse works in place, so the caller's list changes.
        /// </summary>
        private static void ReverseBytes(List<byte> bytes)
        {
            bytes.Reverse();
        }

        private static string Substring(string value, int startIndex)
        {
            return value.Substring(startIndex);
        }

        /// <summary>
        /// The index is a character offset into the string, not a byte index.
        /// </summary>
        private static List<byte> DecodeBase64(string value, int index)
        {
            Base64Decoder decoder = GetBase64Decoder();
            return new List<byte>(decoder(Substring(value, index)));
        }

        private static Base64Encoder GetBase64Encoder()
        {
            return Convert.ToBase64String;
        }

        private static Base64Decoder GetBase64Decoder()
        {
            // Convert.FromBase64String throws FormatException when the text after the offset is
            // not valid Base64.
            return Convert.FromBase64String;
        }

        private delegate byte[] Base64Decoder(string value);

        private delegate string Base64Encoder(byte[] bytes);
    }
}
