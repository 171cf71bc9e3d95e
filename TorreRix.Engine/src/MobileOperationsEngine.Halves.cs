using System;
using TorreRix.Engine;
using TorreRix.Engine.Tools;

internal sealed partial class SynchronizedCounter
{
    /// <summary>
    /// True while an action runs under this counter.
    /// </summary>
    internal bool IsBusy()
    {
        lock (_lock)
            return _count > 0;
    }

    /// <summary>
    /// Runs action under the counter, after any other one running.
    /// </summary>
    internal void Call(Action action)
    {
        lock (_lock)
            _count++;
        try
        {
            action();
        }
        finally
        {
            lock (_lock)
                _count--;
        }
    }

    /// <summary>
    /// Runs action under the counter unless another one is running; false when it did not run.
    /// </summary>
    internal bool TryCall(Action action)
    {
        lock (_lock)
        {
            if (_count > 0)
                return false;
            _count++;
        }

        try
        {
            action();
            return true;
        }
        finally
        {
            lock (_lock)
                _count--;
        }
    }

    /// <summary>
    /// Continues a suspended process (see TryCall).
    /// </summary>
    internal bool TryContinue(Action action) => TryCall(action);
}

internal static partial class DateTimeConverterCache
{
    /// <summary>
    /// The platform's converter for a time zone, made once per zone name.
    /// </summary>
    internal static DispatchDateTimeConverter GetConverter(string timeZoneName)
    {
        return _dateTimeConverterCache.GetOrAdd(timeZoneName, name => WorkflowEngine.PlatformSpecific.GetDispatchDateTimeConverterFromTimeZone(name));
    }
}
