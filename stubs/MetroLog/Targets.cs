// Stand-in of the MetroLog logging library: the layout base class and the streaming file target,
// which appends each entry to the day's file "Log - yyyyMMdd.log" (UTC date) in the logs folder.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using MetroLog.Layouts;

namespace MetroLog.Layouts
{
    public abstract class Layout
    {
        public abstract string GetFormattedString(LogWriteContext context, LogEventInfo info);
    }
}

namespace MetroLog.Targets
{
    public abstract class Target
    {
        protected Target(Layout layout)
        {
            Layout = layout;
        }

        public Layout Layout { get; }

        internal abstract void Write(LogWriteContext context, LogEventInfo info);
    }

    public abstract class FileTargetBase : Target
    {
        private readonly object fileLock = new object();

        protected FileTargetBase(Layout layout)
            : base(layout)
        {
        }

        /// <summary>
        /// The folder of the log files: MetroLogs under the user's local application data.
        /// </summary>
        internal static string LogsFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MetroLogs");

        internal override void Write(LogWriteContext context, LogEventInfo info)
        {
            var line = Layout.GetFormattedString(context, info);
            var path = Path.Combine(LogsFolder, string.Format("Log - {0:yyyyMMdd}.log", info.TimeStamp.UtcDateTime));
            lock (fileLock)
            {
                Directory.CreateDirectory(LogsFolder);
                File.AppendAllText(path, line + Environment.NewLine, new UTF8Encoding(false));
            }
        }

        internal void AddLogsTo(ZipArchive archive)
        {
            lock (fileLock)
            {
                if (!Directory.Exists(LogsFolder))
                {
                    return;
                }
                foreach (var file in Directory.GetFiles(LogsFolder, "*.log"))
                {
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
        }
    }

    public class StreamingFileTarget : FileTargetBase
    {
        public StreamingFileTarget(Layout layout)
            : base(layout)
        {
        }
    }
}
