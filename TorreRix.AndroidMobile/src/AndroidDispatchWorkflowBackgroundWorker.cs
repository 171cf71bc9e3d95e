/*
 * Runs the Android dispatch loop for workflow background work and prunes old files from the
 * deleted temp files directory. Starting the worker first prunes those files, then hands this
 * worker to the bound service's StartApiWorker. The loop repeats DoWork and a wait of
 * GetNextTickMs milliseconds until IsRunning turns false.
 */
using System;
using System.IO;
using System.Threading;
using TorreRix.AndroidMobile.Tools;
using TorreRix.CommonModern;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile
{
    class AndroidDispatchWorkflowBackgroundWorker : CommonModernWorkflowBackgroundWorker
    {
        /// <summary>
        /// A file created more than this many days before the current UTC time gets deleted.
        /// </summary>
        private const int KeepTempFileDays = 5;

        public void AndroidApiWorkerDoWork()
        {
            try
            {
                while (IsRunning)
                {
                    // A failed pass is logged and the loop goes on, so one bad tick does not stop
                    // the worker.
                    try
                    {
                        DoWork();
						WorkflowEngine.PlatformSpecific.Wait((uint)GetNextTickMs());
                    }
                    catch (Exception ex)
                    {
                        LoggingTools.LogError("AndroidDispatchWorkflowBackgroundWorker::AndroidApiWorkerDoWork() While Error", ex, true);
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                // An abort after IsRunning was cleared is expected at shutdown and ignored; one
                // while still running is fatal.
                if (!IsRunning)
                {
                    ex.IgnoreThisException();
                }
                else
                {
                    WorkflowEngine.PlatformSpecific.LogFatal(null, "AndroidDispatchWorkflowBackgroundWorker::AndroidApiWorkerDoWork() Error", ex);
                }
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogFatal(null, "AndroidDispatchWorkflowBackgroundWorker::AndroidApiWorkerDoWork() Error", ex);
            }
        }

        protected override void StartWorker()
        {
            DeleteOldFiles();
            AndroidContext.Instance.ServiceBinder.Service.StartApiWorker(this);
        }

        internal static void DeleteOldFiles()
        {
            try
            {
                // If now is noon UTC on day 10, the cutoff is noon on day 5.
                DateTime KeepFilesSince = DateTime.UtcNow.AddDays(-KeepTempFileDays);	// Remove Files that are older than 5 days
                foreach (string FilePath in Directory.GetFiles(CommonModernContext.Instance.DeletedTempFilesDirectoryPath))
                {
                    // Each file is tried on its own, so one failure is logged and skipped without
                    // stopping the rest.
                    try
                    {
                        if (File.GetCreationTimeUtc(FilePath) < KeepFilesSince)
                        {
                            File.Delete(FilePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        WorkflowEngine.PlatformSpecific.LogWarn(null, "AndroidDispatchWorkflowBackgroundWorker::DeleteOldFiles() Unable to remove file from deleted temp files dir " + FilePath, ex);
                    }
                }

            }
			catch (Exception ex)
			{
				// Reached when the directory itself cannot be listed.
				WorkflowEngine.PlatformSpecific.LogWarn(null, "Unable to remove file from deleted temp files", ex);
			}
        }
	}
}
