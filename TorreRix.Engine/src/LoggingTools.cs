using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.ComponentModel;

namespace TorreRix.Engine
{
	/// <summary>
	/// Offers some help to log serverside.
	/// </summary>
	public static partial class LoggingTools
	{
		/// <summary>
		/// This will cause an error log on the server.
		/// </summary>
		/// <param name="msg">The error message you would like to track</param>
		/// <param name="sendLog">To identify the error the best possible it is recommend to set <paramref name="sendLog"/> true, this will send lot of data to get an additional trace in the server.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void LogError(string msg, bool sendLog)
		{
			// Passes a null context, so no duplicate-log check takes place.
			LogError(msg, sendLog, null);
		}

		/// <inheritdoc cref="LogError(string, bool)" />
		/// <param name="workflowContext">If set this method will check if the log is already created and at the end reset the content in the <paramref name="workflowContext"/> to avoid collision or multiple logs. You can simply use <see cref="Action"/>.<see cref="Action.Context"/> as param.</param>
		public static void LogError(string msg, bool sendLog, IWorkflowContext workflowContext)
		{
			try
			{
				// Succeeded is false so the response counts as a failure; LogAsError does the
				// actual logging.
				new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = msg,
					SendLogForced = sendLog
				}.LogAsError(workflowContext);
			}
			catch (Exception x)
			{
				// A failure while logging is dropped so the calling workflow goes on.
				x.IgnoreThisException();
				return;
			}
		}

		/// <inheritdoc cref="LogError(string, bool)" />
		/// <param name="e">Additionally you may add an <see cref="Exception"/> object to the error message. Internally there is a expanded message printed to the server.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void LogError(this string msg, Exception e, bool sendLog)
		{
			LogError(msg, e, sendLog, null);
		}

		/// <inheritdoc cref="LogError(string, bool, IWorkflowContext)" />
		public static void LogError(string msg, Exception e, bool sendLog, IWorkflowContext workflowContext)
		{
			try
			{
				// Same as the overload above, plus the exception carried in Error.
				new WorkflowResponse
				{
					Succeeded = false,
					Error = e,
					UserFriendlyErrorMessage = msg,
					SendLogForced = sendLog
				}.LogAsError(workflowContext);
			}
			catch (Exception x)
			{
				x.IgnoreThisException();
				return;
			}
		}

		/// <summary>
		/// This will cause an debug log on the server.
		/// </summary>
		/// <param name="msg">The debug message you would like to track</param>
		/// <param name="workflowContext">If set this method will check if the log is already created and at the end reset the content in the <paramref name="workflowContext"/> to avoid collision or multiple logs. You can simply use <see cref="Action"/>.<see cref="Action.Context"/> as param.</param>
		public static void LogDebug(this string msg, IWorkflowContext workflowContext)
		{
			LogDebug(msg, null, workflowContext);
		}

		/// <inheritdoc cref="LogDebug(string, IWorkflowContext)" />
		/// <param name="e">Additionally you may add an <see cref="Exception"/> object to the debug message. Internally there is a expanded message printed to the server.</param>
		public static void LogDebug(string msg, Exception e, IWorkflowContext workflowContext)
		{
			try
			{
				// Debug entries are marked as succeeded and never force a log send.
				new WorkflowResponse
				{
					UserFriendlyErrorMessage = msg,
					Error = e,
					Succeeded = true
				}.LogAsDebug(workflowContext);
			}
			catch (Exception x)
			{
				x.IgnoreThisException();
				return;
			}
		}

		/// <summary>
		/// This will cause a warn log on the server.
		/// </summary>
		/// <param name="msg">The warn message you would like to track</param>
		/// <param name="workflowContext">If set this method will check if the log is already created and at the end reset the content in the <paramref name="workflowContext"/> to avoid collision or multiple logs. You can simply use <see cref="Action"/>.<see cref="Action.Context"/> as param.</param>
		public static void LogWarn(string msg, IWorkflowContext workflowContext)
		{
			// Passes a null exception to the overload that takes one.
			LogWarn(msg, null, workflowContext);
		}

		/// <summary>
		/// This will cause an info log on the server.
		/// </summary>
		/// <param name="msg">The info message you would like to track</param>
		/// <param name="workflowContext">If set this method will check if the log is already created and at the end reset the content in the <paramref name="workflowContext"/> to avoid collision or multiple logs. You can simply use <see cref="Action"/>.<see cref="Action.Context"/> as param.</param>
		public static void LogInfo(string msg, IWorkflowContext workflowContext)
		{
			try
			{
				// Info entries are marked as succeeded and carry no exception.
				new WorkflowResponse
				{
					UserFriendlyErrorMessage = msg,
					Succeeded = true
				}.LogAsInfo(workflowContext);
			}
			catch (Exception x)
			{
				x.IgnoreThisException();
				return;
			}
		}

		/// <inheritdoc cref="LogWarn(string, IWorkflowContext)" />
		/// <param name="e">Additionally you may add an <see cref="Exception"/> object to the warn message. Internally there is a expanded message printed to the server.</param>
		public static void LogWarn(string msg, Exception e, IWorkflowContext workflowContext)
		{
			try
			{
				// A warning is marked as not succeeded, unlike debug and info, and never forces a
				// log send.
				new WorkflowResponse
				{
					UserFriendlyErrorMessage = msg,
					Error = e,
					Succeeded = false
				}.LogAsWarn(workflowContext);
			}
			catch (Exception x)
			{
				x.IgnoreThisException();
				return;
			}
		}
	}
}
