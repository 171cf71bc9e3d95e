/*
 * Declares the workflow action that closes the current action transaction and moves the workflow
 * onto the frame that the close returns. Validate refuses the action when local data must not
 * change or when it runs in a background job. RunCore either runs fresh copies of itself while the
 * screen still asks for a new request, or closes one transaction through
 * FrameInitializer.EndActionTransaction. In that case it propagates the resulting frame and can
 * restore the previous entities on it. When the slowdown diagnostic is on, the single-close path
 * is timed and slow runs are logged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Expressions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Controls;

namespace TorreRix.Engine.Actions
{
	[System.Xml.Serialization.XmlRootAttribute("EndTransaction", Namespace="", IsNullable=false)]
	public sealed class EndTransaction : ProcessAction, ISendOptions, IExecutableAction
	{
		private bool _closeAllTransactions;
		private bool _sendOperationsImmediately;
		private bool _updateParentLastEntities;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool CloseAllTransactions
		{
			get
			{
				return this._closeAllTransactions;
			}
			set
			{
				this._closeAllTransactions = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool SendOperationsImmediately
		{
			get
			{
				return this._sendOperationsImmediately;
			}
			set
			{
				this._sendOperationsImmediately = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool UpdateParentLastEntities
		{
			get
			{
				return this._updateParentLastEntities;
			}
			set
			{
				this._updateParentLastEntities = value;
			}
		}
		
		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// Checked before BackgroundJob, so when both hold, the caller gets this error.
			if (DoNotChangeLocalData)
				return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "ERR_AAS" };
			
			if (BackgroundJob) {
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "ERR_AAH",
				};
			}
			
			return base.Validate(context);
		}

		/// <summary>
		/// Gives each looped copy the same send options as this action by copying all of its
		/// properties.
		/// </summary>
		internal static void CopySettings(ISendOptions sourceAction, ISendOptions targetAction, WorkflowContext context)
		{
			ReflectionExtensions.CopyAllProperties(sourceAction, targetAction, context);
		}
		
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			if (CloseAllTransactions)
			{
				// If new request need to be sended, the process will be looped several times
				while (context.Screen.CreateNewRequest)
				{
					var action = new EndTransaction() { DataSource = DataSource };
					CopySettings(this, action, context);
					var response = action.Do(context);
					if (!response.Succeeded)
						return response;
				}
				return new WorkflowResponse { Succeeded = true };
			}
			// Only this path is timed; the CloseAllTransactions branch returns before any
			// stopwatch exists.
			Stopwatch sw = null;
			if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
			{
				sw = new Stopwatch();
				sw.Start();
			}
			try {
				if (context.Engine.Options.Diagnostic.Debug)
				{
					LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Closing transaction, current action is {0} ({1}).", context.GetCurrentFrame().ActionARealiser, context.GetCurrentFrame().SensAction), context);
				}
				// Inform user that programmer called this action when it does not affect anything.
				if (!context.GetCurrentFrame().IsChained)
				{
					// An unchained frame has nothing to close, so only a warning is logged and the
					// action succeeds; the finally block still runs.
					IPlatformSpecificLogger platformSpecificService = WorkflowEngine.PlatformSpecific;
					platformSpecificService.LogWarn(context, string.Format(CultureInfo.InvariantCulture, "EndTransaction action at line {0} called when there is no operation defined.", context.GetCurrentFrame().Index));
					return new WorkflowResponse { Succeeded = true };
				}
				// Read before closing, because PropagateFrame replaces the current frame and these
				// entities are needed afterwards for UpdateParentLastEntities. Operations are sent
				// immediately when either this action or the context asks for it.
				IEntities previousEntities = context.GetCurrentFrame().GetEntities();
				// Actually close the action's transaction.
				var result = FrameInitializer.EndActionTransaction(context, SendOperationsImmediately || context.SendsOperationsImmediately);
				// If action has not succeeded, inform the error to the user
				if (!result.Succeeded) {
					result.LogAsError(context);
				}
				// Otherwise, propagate the returned frame.
				else if (result.Data != null)
				{
					context.PropagateFrame(result.Data);
					if (UpdateParentLastEntities) {
						context.GetCurrentFrame().SetEntities(previousEntities);
					}
				}
				// Failed results are logged and returned as they are; successful results without
				// Data leave the current frame unchanged.
				return result;
			} finally {
				if (sw != null) {
					sw.Stop();
					// Only runs over 250 ms are logged; for example, 300 ms gives
					// "SLOWDOWN/HARDCORE/EndTransactionAction/300ms ".
					if (sw.ElapsedMilliseconds > 250) {
						string message = "EndTransactionAction";
						LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "SLOWDOWN/HARDCORE/{0}/{1}ms ", message, sw.ElapsedMilliseconds), context);
					}
				}
			}
		}
	}
}
