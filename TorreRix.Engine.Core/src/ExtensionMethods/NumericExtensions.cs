using System;
using System.Globalization;

namespace TorreRix.Engine.Core.ExtensionMethods
{
    public static class DoubleExtensions
    {
        private const double Tolerance = 1e-6;

        /// <summary>
        /// Equal within a relative tolerance (absolute for values below 1), so a float and the
        /// decimal it was read from compare equal.
        /// </summary>
        public static bool NearlyEqual(this double a, double b)
        {
            if (a == b)
            {
                return true;
            }
            return Math.Abs(a - b) <= Tolerance * Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b)));
        }
    }

    public static class DecimalExtensions
    {
        /// <summary>
        /// The invariant culture writes numbers as English does: '.' as decimal point, no grouping.
        /// </summary>
        public static string ToStringUsingEnglishCulture(this decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public static class FlowNumericExtensions
    {
        /// <summary>
        /// The value, or 0 for a null reference.
        /// </summary>
        public static decimal GetDecimal(this FlowNumeric value)
        {
            return ReferenceEquals(value, null) ? decimal.Zero : value.Value;
        }

        /// <summary>
        /// Drops the digits after the given number of decimals, toward zero: 2.789 with 2 gives
        /// 2.78 and -2.789 gives -2.78. A null reference stays null.
        /// </summary>
        public static FlowNumeric TruncateDecimal(this FlowNumeric value, int decimals)
        {
            if (ReferenceEquals(value, null))
            {
                return null;
            }
            decimal pow = 1;
            for (int i = 0; i < decimals; i++)
            {
                pow *= 10;
            }
            return Math.Truncate(value.Value * pow) / pow;
        }
    }
}
