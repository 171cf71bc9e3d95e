// Stand-in of the MetroLog logging library: the members the app calls (loggers, levels, the default
// configuration and log manager, compressed logs). The file target writes the log files for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using MetroLog.Targets;

namespace MetroLog
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    public interface ILogger
    {
        void Debug(string message, Exception ex = null);
        void Info(string message, Exception ex = null);
        void Warn(string message, Exception ex = null);
        void Error(string message, Exception ex = null);
        void Fatal(string message, Exception ex = null);
    }

    public interface ILogManager
    {
        ILogger GetLogger(string name, LoggingConfiguration config = null);
        Task<Stream> GetCompressedLogs();
    }

    public sealed class LogEventInfo
    {
        public LogEventInfo(LogLevel level, string message, Exception exception)
        {
            Level = level;
            Message = message;
            Exception = exception;
            TimeStamp = DateTimeOffset.Now;
        }

        public LogLevel Level { get; }
        public string Message { get; }
        public Exception Exception { get; }
        public DateTimeOffset TimeStamp { get; }
    }

    public sealed class LogWriteContext
    {
    }

    /// <summary>
    /// Targets with the level range each one takes.
    /// </summary>
    public sealed class LoggingConfiguration
    {
        private readonly List<(LogLevel Min, LogLevel Max, Target Target)> targets = new List<(LogLevel, LogLevel, Target)>();

        public void AddTarget(LogLevel min, LogLevel max, Target target)
        {
            lock (targets)
            {
                targets.Add((min, max, target));
            }
        }

        internal List<Target> GetTargets(LogLevel level)
        {
            var result = new List<Target>();
            lock (targets)
            {
                foreach (var entry in targets)
                {
                    if (level >= entry.Min && level <= entry.Max)
                    {
                        result.Add(entry.Target);
                    }
                }
            }
            return result;
        }

        internal List<Target> GetAllTargets()
        {
            lock (targets)
            {
                return targets.ConvertAll(entry => entry.Target);
            }
        }
    }

    public static class LogManagerFactory
    {
        public static LoggingConfiguration DefaultConfiguration { get; } = new LoggingConfiguration();

        public static ILogManager DefaultLogManager { get; } = new LogManager(DefaultConfiguration);
    }

    internal sealed class LogManager : ILogManager
    {
        private readonly LoggingConfiguration configuration;

        internal LogManager(LoggingConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public ILogger GetLogger(string name, LoggingConfiguration config = null)
        {
            return new Logger(name, config ?? configuration);
        }

        /// <summary>
        /// A zip of the log files of every file target, one entry a file, rewound to its start.
        /// </summary>
        public Task<Stream> GetCompressedLogs()
        {
            return Task.Run<Stream>(() =>
            {
                var stream = new MemoryStream();
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    foreach (var target in configuration.GetAllTargets())
                    {
                        if (target is FileTargetBase fileTarget)
                        {
                            fileTarget.AddLogsTo(archive);
                        }
                    }
                }
                stream.Seek(0, SeekOrigin.Begin);
                return stream;
            });
        }
    }

    internal sealed class Logger : ILogger
    {
        private readonly LoggingConfiguration configuration;

        internal Logger(string name, LoggingConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public void Debug(string message, Exception ex = null) => Log(LogLevel.Debug, message, ex);
        public void Info(string message, Exception ex = null) => Log(LogLevel.Info, message, ex);
        public void Warn(string message, Exception ex = null) => Log(LogLevel.Warn, message, ex);
        public void Error(string message, Exception ex = null) => Log(LogLevel.Error, message, ex);
        public void Fatal(string message, Exception ex = null) => Log(LogLevel.Fatal, message, ex);

        private void Log(LogLevel level, string message, Exception ex)
        {
            var info = new LogEventInfo(level, message, ex);
            var context = new LogWriteContext();
            foreach (var target in configuration.GetTargets(level))
            {
                target.Write(context, info);
            }
        }
    }
}
