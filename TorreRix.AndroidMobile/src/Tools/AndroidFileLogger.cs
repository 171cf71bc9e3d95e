/*
 * Registers a MetroLog streaming file target with a pipe-separated line layout behind a lazily
 * created singleton, and exposes its logger. Reading back goes through GetArchiveStream, which
 * returns the log manager's compressed logs. GetLastLogs reads today's and yesterday's daily files
 * out of that archive, and CreateLogsArchiveFile copies the whole archive to disk.
 * SendLogsAndCache runs a background task that sends the logs and then the operation cache,
 * reporting each outcome in a modal box.
 */
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using MetroLog;
using MetroLog.Layouts;
using MetroLog.Targets;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TorreRix.AndroidMobile.Tools
{
	internal class AndroidFileLogger
	{
		public class LogLayout : MetroLog.Layouts.Layout
		{
			private const char InfoSeparator = '|';

			private const string ExceptionSeparator = " --> ";

			/// <summary>
			/// Each line is the local timestamp, the upper-case level, the thread name and the
			/// message, separated by pipes, with " --&gt; " and the exception text appended when
			/// there is one. A NullReferenceException or OutOfMemoryException while formatting
			/// yields an empty string instead of escaping into the logger.
			/// </summary>
			public override string GetFormattedString(LogWriteContext context, LogEventInfo info)
			{
				try
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(info.TimeStamp.LocalDateTime);
					stringBuilder.Append('|');
					stringBuilder.Append(info.Level.ToString().ToUpper());
					stringBuilder.Append('|');
					stringBuilder.Append(Thread.CurrentThread.Name);
					stringBuilder.Append('|');
					stringBuilder.Append(info.Message);
					if (info.Exception != null)
					{
						stringBuilder.Append(" --> ");
						stringBuilder.Append(info.Exception);
					}
					return stringBuilder.ToString();
				}
				catch (NullReferenceException)
				{
				}
				catch (OutOfMemoryException)
				{
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Lazy builds the single instance, and so registers the file target, only on the first
		/// access to Instance.
		/// </summary>
		private static readonly Lazy<AndroidFileLogger> Lazy = new Lazy<AndroidFileLogger>(() => new AndroidFileLogger());

		private const int GetLastLogsTimeoutMillisecond = 8000;

		public static AndroidFileLogger Instance => Lazy?.Value;

		public ILogger Logger { get; }

		private AndroidFileLogger()
		{
			// The target is added for every level from Trace to Fatal.
			LogManagerFactory.DefaultConfiguration.AddTarget(LogLevel.Trace, LogLevel.Fatal, new StreamingFileTarget(new LogLayout()));
			Logger = LogManagerFactory.DefaultLogManager.GetLogger("AndroidLogger", null);
		}

		public async Task<Stream> GetArchiveStream()
		{
			return await LogManagerFactory.DefaultLogManager.GetCompressedLogs().ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// The output lists each matching log file as its name, a blank line, its content and
		/// another blank line, newest first. Any exception is returned as text with its message and
		/// stack trace rather than thrown.
		/// </summary>
		public string GetLastLogs()
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				Task<Stream> archiveTask = GetArchiveStream();
				archiveTask.Wait(GetLastLogsTimeoutMillisecond);
				using (Stream result = archiveTask.Result)
				{
					foreach (KeyValuePair<string, string> lastLogsFromArchive in GetLastLogsFromArchive(result))
					{
						stringBuilder.AppendLine(lastLogsFromArchive.Key);
						stringBuilder.AppendLine();
						stringBuilder.AppendLine(lastLogsFromArchive.Value);
						stringBuilder.AppendLine();
					}
				}
				return stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				return "GetLastLogs() " + ex.Message + ": " + ex.StackTrace;
			}
		}

		/// <summary>
		/// Unlike GetLastLogs, this throws TimeoutException if the archive is not ready within 10
		/// seconds. The stream is rewound before copying, and File.Create overwrites an existing
		/// file.
		/// </summary>
		public void CreateLogsArchiveFile(string filePath)
		{
			Task<Stream> archiveTask = GetArchiveStream();
			if (!archiveTask.Wait(10000))
			{
				throw new TimeoutException();
			}
			using (Stream stream = archiveTask.Result)
			{
				using (FileStream destination = System.IO.File.Create(filePath))
				{
					stream.Seek(0L, SeekOrigin.Begin);
					stream.CopyTo(destination);
				}
			}
		}

		/// <summary>
		/// The cache is sent only after the logs succeed. A cache failure shows its own error, but
		/// the success box still appears and the sender button is still hidden. Only exceptions
		/// raised while starting the task reach the outer catch.
		/// </summary>
		public static void SendLogsAndCache(WorkflowEngine engine, Button sender = null)
		{
			try
			{
				MiscTools.RunTask(delegate
				{
					WorkflowContext workflowContext = engine.CreateWorkflowContext();
					if ((bool)!new SendLogs { AutoWaitScreen = true }.Do(workflowContext).Succeeded)
					{
						WorkflowEngine.PlatformSpecific.ModalErrorMessageBox("Erreur d'envoi des logs", "Logs", workflowContext);
					}
					else
					{
						if ((bool)!WorkflowManager.SendOperationCache(engine, waitScreen: true).Succeeded)
						{
							WorkflowEngine.PlatformSpecific.ModalErrorMessageBox("Erreur d'envoi du cache", "Cache", engine.CreateWorkflowContext());
						}
						try
						{
							if (sender != null)
							{
								sender.Visibility = ViewStates.Invisible;
							}
						}
						catch (Exception e)
						{
							e.DoNothing();
						}
						WorkflowEngine.PlatformSpecific.ModalInfoMessageBox("Logs envoyes avec succes", "Logs", workflowContext);
					}
				}, "SendLogsAndCache");
			}
			catch (Exception exception)
			{
				WorkflowEngine.PlatformSpecific.LogError(null, nameof(AndroidFileLogger) + "::" + "SendLogsAndCache", exception);
			}
		}

		private static IEnumerable<KeyValuePair<string, string>> GetLastLogsFromArchive(Stream zipStream)
		{
			// The comparer reverses the argument order, so names sort descending. With the
			// yyyyMMdd names, that puts the newest day first.
			SortedDictionary<string, string> sortedDictionary = new SortedDictionary<string, string>(Comparer<string>.Create((string x, string y) => string.Compare(y, x, StringComparison.OrdinalIgnoreCase)));
			// The two names are built from the UTC date for today and for yesterday. Only entries
			// with exactly these names are read.
			List<string> last2LogsName = new List<string>
			{
				string.Format("Log - {0:yyyyMMdd}.log", DateTime.UtcNow),
				string.Format("Log - {0:yyyyMMdd}.log", DateTime.UtcNow.AddDays(-1.0))
			};
			using (ZipArchive zipArchive = OpenRead(zipStream))
			{
				foreach (ZipArchiveEntry item in zipArchive.Entries.Where((ZipArchiveEntry entry) => last2LogsName.Contains(entry.Name)))
				{
					using (StreamReader streamReader = new StreamReader(item.Open()))
					{
						// Two entries with the same name would make Add throw. GetLastLogs turns
						// that into its error text.
						sortedDictionary.Add(item.Name, streamReader.ReadToEnd());
					}
				}
			}
			return sortedDictionary.OrderByDescending((KeyValuePair<string, string> kvp) => kvp.Key);
		}

		private static ZipArchive OpenRead(Stream archive)
		{
			return Open(archive, ZipArchiveMode.Read, null);
		}

		private static ZipArchive Open(Stream archive, ZipArchiveMode mode, Encoding entryNameEncoding = null)
		{
			if (archive == null)
			{
				throw new ArgumentNullException("archive");
			}
			// leaveOpen is true, so disposing the archive leaves the caller's stream open. The
			// caller disposes it itself.
			return new ZipArchive(archive, mode, true, entryNameEncoding);
		}
	}
}
