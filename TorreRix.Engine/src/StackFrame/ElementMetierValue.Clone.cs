using System;
using System.Collections;

namespace TorreRix.Engine.StackFrame
{
    public partial class ElementMetierValue
    {
        /// <summary>
        /// An empty value holder (a frame creates one per element it is given).
        /// </summary>
        public ElementMetierValue()
        {
        }

        /// <summary>
        /// A holder for the next frame: a list is copied, so adding to it in one frame leaves the
        /// other unchanged; other values are shared (strings, numbers and dates are immutable).
        /// </summary>
        internal ElementMetierValue Clone(WorkflowContext workflowContext)
        {
            var list = Value as IList;
            if (list == null || Value is Array)
                return new ElementMetierValue(Value);

            var copy = (IList)Activator.CreateInstance(Value.GetType());
            foreach (var item in list)
                copy.Add(item);
            return new ElementMetierValue(copy);
        }
    }
}
