using System;
using System.Diagnostics;

namespace TorreRix.Engine.Core.ExtensionMethods
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Marks an exception as deliberately swallowed; it is only traced.
        /// </summary>
        public static void IgnoreThisException(this Exception exception)
        {
            Debug.WriteLine(exception);
        }
    }
}
