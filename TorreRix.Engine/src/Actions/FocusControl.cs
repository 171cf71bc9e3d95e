/*
 * Declares an action that moves focus to a screen control found by Id after tag replacement.
 * Validate rejects a blank Id. RunCore skips the action on an environment mismatch, fails as a
 * user error when no control matches, and otherwise records and focuses the control.
 */
using System;
using System.Globalization;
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
	[System.Xml.Serialization.XmlRootAttribute("FocusControl", Namespace="", IsNullable=false)]
	public sealed class FocusControl : ProcessAction
	{
		private string _id;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// With environment swapping allowed, an engine other than the current one turns the
			// action into a logged no-op that still reports success.
			if (WorkflowWalletManager.AllowEnvironmentSwapping && context.Engine != WorkflowManager.CurrentEngine)
			{
				// If current engine and action's environnement are different, do not execute action
				LoggingTools.LogWarn("Environment mismatch: this action cannot be executed because the engine is of a wrong environment", context);
				return new WorkflowResponse {
					Succeeded = true,
				};
			}
			
			// Tags in Id are replaced using this action's DataSource before the lookup.
			FlowControl ctrl = WorkflowManager.GetControlById(context.Screen, WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource));
			// No match is treated as a user error, and the log is sent even when logging would not
			// otherwise be forced.
			if (ctrl == null)
				return new WorkflowResponse
				{
					Succeeded = false,
					SendLogForced = true,
					IsUserError = true,
					UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "ERR_AAI", Id),
				};

			context.CurrentControl = ctrl;
			ctrl.SetFocusHandling(context);
			return new WorkflowResponse { Succeeded = true };
		}

		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// A blank Id is caught here, before the action ever runs.
			if (String.IsNullOrWhiteSpace(Id))
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "ERR_AAF",
				};

			return base.Validate(context);
		}
	}
}
