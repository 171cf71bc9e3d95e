using System;
using System.Collections.Generic;
using System.Globalization;

namespace TorreRix.Engine
{
    /// <summary>
    /// Parsers of element values held as text: a blank or unreadable text gives null (false for
    /// GetBool); numbers and dates are read with the invariant culture; lists are '¤'-separated.
    /// </summary>
    public static partial class ParsingTools
    {
        internal static List<string> SplitStrings(string value) => StringExtensions.SplitStrings(value);

        /// <summary>
        /// The enum member whose Description attribute is val (ignoring case), or null.
        /// </summary>
        internal static object TryParseDescriptions(string val, Type enumType)
        {
            foreach (var field in enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                var description = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
                if (description != null && string.Equals(description.Description, val, StringComparison.OrdinalIgnoreCase))
                    return field.GetValue(null);
            }

            return null;
        }

        internal static List<int> GetNullableIntegers(string value)
        {
            var result = new List<int>();
            if (string.IsNullOrWhiteSpace(value))
                return result;
            foreach (var item in StringExtensions.SplitStrings(value))
            {
                var number = GetNullableInteger(item);
                if (number.HasValue)
                    result.Add(number.Value);
            }

            return result;
        }

        internal static int? GetNullableInteger(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : (int?)null;
        }

        internal static uint? GetNullableUnsignedInteger(string value)
        {
            uint result;
            return uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : (uint?)null;
        }

        internal static char? GetNullableChar(string value)
        {
            return string.IsNullOrEmpty(value) ? (char?)null : value[0];
        }

        internal static bool? GetNullableBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            var text = value.Trim();
            if (text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase))
                return true;
            if (text == "0" || string.Equals(text, bool.FalseString, StringComparison.OrdinalIgnoreCase))
                return false;
            return null;
        }

        internal static bool GetBool(string value) => GetNullableBool(value) ?? false;

        internal static decimal? GetNullableDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : (decimal?)null;
        }

        internal static float? GetNullableFloat(string value)
        {
            float result;
            return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : (float?)null;
        }

        internal static double? GetNullableDouble(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : (double?)null;
        }

        internal static DateTime? GetNullableDateTime(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out result) ? result : (DateTime?)null;
        }
    }
}
