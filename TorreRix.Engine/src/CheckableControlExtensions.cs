/*
 * Turns a checkable control's Checked expression into a bool. Tags in the expression are first
 * replaced using the control's DataSource. The result is then matched against true and false
 * keywords, and otherwise evaluated as a number. Any exception is logged and treated as unchecked.
 */
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using System;
using System.Globalization;
using System.Linq;

namespace TorreRix.Engine
{
    /// <summary>
    /// Extension methods used to help with the CheckableControl
    /// </summary>
    public static class CheckableControlExtensions
    {
        /// <summary>
        /// Gets the checked state of the instance as a bool
        /// </summary>
        /// <typeparam name="T">The control type</typeparam>
        /// <param name="instance">The instance of the control</param>
        /// <param name="workflowContext">The workflow context</param>
        /// <returns></returns>
        public static bool GetInitialCheckedState<T>(this T instance, WorkflowContext workflowContext) where T : FlowControl, ICheckableControl
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }

            bool result;

            try
            {
                // An empty or whitespace expression means unchecked, and no tag replacement is
                // attempted.
                if (instance.Checked.IsNullOrWhiteSpace())
                {
                    result = false;
                }
                else
                {
                    var res = WorkflowEngine.ReplaceTagsInternal(workflowContext, instance.Checked, instance.DataSource);

                    string res2;

                    res2 = res;

                    // The true keywords are tested before the false ones, so text that matches
                    // both sets counts as checked.
                    if (res2.SafeToLower().Any(new string[] { "true", "checked" }))
                    {
                        result = true;
                    }
                    else if (res2.SafeToLower().Any(new string[] { "false", "unchecked" }))
                    {
                        result = false;
                    }
                    else
                    {
                        // Numeric fallback: the control is checked only when MiscTools.Eval gives
                        // a value greater than zero, so zero or a negative result means unchecked.
                        result = MiscTools.Eval(res2) > FlowNumeric.Zero;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log message shows the original, untagged Checked text, and any failure
                // leaves the control unchecked instead of propagating.
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error occured when attempting to evaluate {0}", instance.Checked), ex, true, workflowContext);
                result = false;
            }

            return result;
        }
    }


}
