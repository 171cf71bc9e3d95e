using System.Data;
using System.Globalization;

namespace TorreRix.Engine.Extensions.Expressions
{
    internal static class ArithmeticExpressions
    {
        /// <summary>
        /// The expression with its tags replaced (context, data source), then computed as arithmetic
        /// (+ - * / %, parentheses); a blank expression gives null.
        /// </summary>
        internal static object EvaluateArithmeticEx(this string expression, WorkflowContext context, object dataSource)
        {
            string text = WorkflowEngine.ReplaceTagsInternal(context, expression, dataSource);
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            using (DataTable table = new DataTable { Locale = CultureInfo.InvariantCulture })
            {
                return table.Compute(text, null);
            }
        }
    }
}
