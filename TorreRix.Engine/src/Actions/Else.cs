/*
 * Declares the else branch of a conditional block: a list of child actions that are validated
 * together and run inside a flag scope. Validate stops at the first failing child. RunCore hands
 * this action to WorkflowStates.ResolveResponse with either the flag scope already current in the
 * variable bag or a new one.
 */
using System.Collections.Generic;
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
	[System.Xml.Serialization.XmlRootAttribute("Else", Namespace="", IsNullable=false)]
	public sealed class Else : ProcessAction, IActionsHolder, IConditionEvaluator, IExecutableAction, IActionLogger
	{
		private List<ProcessAction> _actions;
		
		public Else()
		{
			this.Actions = new List<ProcessAction>();
		}
		
		/// <remarks/>
		public List<ProcessAction> Actions
		{
			get
			{
				return this._actions;
			}
			set
			{
				this._actions = value;
			}
		}
		
		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// Rejected in background jobs before any child is checked.
			if (BackgroundJob) {
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "ERR_AAR",
				};
			}
			
			IWorkflowResponse lastResponse = null;
			IWorkflowResponse badResponse = null;
			// Children are validated in list order; with an empty list the loop does nothing and
			// the base check decides.
			foreach (ProcessAction innerAction in Actions)
			{
				IWorkflowResponse response = innerAction.Validate(context);
				lastResponse = response;
				if (lastResponse.Succeeded)
					continue;

				badResponse = lastResponse;
				break;
			}
			
			// Return the first failing response, if any.
			if (badResponse != null)
				return badResponse;
			
			return base.Validate(context);
		}
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			var resultReleaser = (Else)this;
			
			WorkflowStates.FlagState scope = context.GetVariableBag().GetCurrentScope() as WorkflowStates.FlagState;
			// A new scope is built only when none is current; a reused scope keeps its existing
			// writable-contract settings.
			if (scope == null)
			{
				scope = new WorkflowStates.FlagState(context.GetVariableBag());
				scope.AllowOverrideWritableContracts(DataSource);
			}
			
			return WorkflowStates.ResolveResponse(resultReleaser, context, scope);
		}

		/// <summary>
		/// Always null for this branch.
		/// </summary>
		public FlowBoolean LastResult { get { return null; } }

		/// <summary>
		/// A constant value that is excluded from both XML and JSON output.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public ConditionEnum Condition { get { return ConditionEnum.Sinon; } }
	}
}
