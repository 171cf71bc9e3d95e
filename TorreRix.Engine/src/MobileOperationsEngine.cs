/*
 * Declares parts of several helpers: a holder for this engine's assembly, a dispatch session, a
 * counter with a lock object, a shared converter cache and a buffered log sender.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using TorreRix.Engine.Tools;

internal static partial class AssemblyHolder
{
    /// <summary>
    /// Taken from AssemblyHolder's own type, so it is the assembly that contains this code.
    /// </summary>
    private static readonly Assembly MyAssembly = typeof(AssemblyHolder).Assembly;
}

internal sealed partial class DispatchSession : TextHolder
{
    private ReportNode _reportNode;
    private readonly List<ValueFormatter> _formatters = new List<ValueFormatter>();

    public DispatchSession()
    {
    }

    public DispatchSession(string token, bool isMobile)
    {
        // Only sessions built with a token run this call; the parameterless constructor skips it.
        AddReferentielAdresses(token, isMobile);
    }
}

internal sealed partial class SynchronizedCounter
{
    private int _count;
    private readonly object _lock = new object();

    public SynchronizedCounter()
    {
    }

    internal delegate T ResultProvider<T>();
}

internal static partial class DateTimeConverterCache
{
    /// <summary>
    /// Static and concurrent, so one cache instance is shared by every thread in the process.
    /// </summary>
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, DispatchDateTimeConverter> _dateTimeConverterCache =
        new System.Collections.Concurrent.ConcurrentDictionary<string, DispatchDateTimeConverter>();
}

internal sealed partial class LogSender
{
    private readonly StringBuilder _logBuffer = new StringBuilder();

    public LogSender()
    {
    }
}
