using System.Globalization;
using System.Threading;

namespace TorreRix.Engine.Core.I18N
{
    /// <summary>
    /// Where a diagnostic message was written from (the thread), added to log messages.
    /// </summary>
    public static class WorkingDiagnosticIndication
    {
        public static string FormCurrentControl
        {
            get { return Build(); }
        }

        public static string Build()
        {
            var thread = Thread.CurrentThread;
            return string.Format(CultureInfo.InvariantCulture, "[thread {0}{1}]", thread.ManagedThreadId, string.IsNullOrEmpty(thread.Name) ? string.Empty : " " + thread.Name);
        }
    }
}
