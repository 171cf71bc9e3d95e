/*
 * Sends logs in one of two ways: only the dispatch-store logs through the cache service, or all
 * logs through LogSender. AutoWaitScreen is forwarded to whichever call runs.
 */
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SendLogs : ProcessAction, IScreenAction
	{
		private bool _AutoWaitScreen = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool AutoWaitScreen
		{
			get
			{
				return _AutoWaitScreen;
			}
			set
			{
				_AutoWaitScreen = value;
			}
		}

		/// <summary>
		/// When true, LogSender is not called at all.
		/// </summary>
		private bool _OnlyDispatchStoreLogs = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool OnlyDispatchStoreLogs
		{
			get
			{
				return _OnlyDispatchStoreLogs;
			}
			set
			{
				_OnlyDispatchStoreLogs = value;
			}
		}

		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			// The asynchronous call's response is returned as the action's result.
			if (OnlyDispatchStoreLogs)
				return workflowContext.Engine.GetCacheService().SendDispatchStoreLogsAsync(workflowContext, AutoWaitScreen);

			return LogSender.SendAllLogsAsync(workflowContext, AutoWaitScreen);
		}
	}
}
