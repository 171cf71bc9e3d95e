using System.Globalization;

namespace TorreRix.Engine
{
    public sealed partial class Workflow
    {
        /// <summary>
        /// The integer of a text, read between its parentheses when it has them ("Stop (3)" gives
        /// 3); 0 when there is no integer.
        /// </summary>
        internal static int BetweenParentheses(string text)
        {
            var open = text.IndexOf('(');
            var close = open < 0 ? -1 : text.IndexOf(')', open + 1);
            var number = close > open ? text.Substring(open + 1, close - open - 1) : text;
            int result;
            return int.TryParse(number.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
