/*
 * Declares an action that runs another named action (Action) inside an execution scope, optionally
 * behind a busy screen. RunCore reuses the current ExecutionScope or builds one with the data
 * source and busy section. It then resolves Action through a label state and closes any busy
 * section in its finally block.
 */
using System;
using System.ComponentModel;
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
	[System.Xml.Serialization.XmlRootAttribute("Execute", Namespace="", IsNullable=false)]
	public sealed partial class Execute : ProcessAction, IActionLogger, IExecutableAction
	{
		private string _action;
		private bool _autoWaitScreen;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Action
		{
			get
			{
				return this._action;
			}
			set
			{
				this._action = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool AutoWaitScreen
		{
			get
			{
				return this._autoWaitScreen;
			}
			set
			{
				this._autoWaitScreen = value;
			}
		}
		
		
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// A blank Action is a successful no-op.
			if (Action.IsNullOrWhiteSpace())
				return new WorkflowResponse { Succeeded = true };
			
			ExecutionScope scope = context.GetVariableBag().GetCurrentScope() as ExecutionScope;
			// Only a newly built scope sets the data source and may open a busy screen; a reused
			// scope keeps its own.
			if (scope == null)
			{
				scope = new ExecutionScope(context.GetVariableBag());
				scope.SetDataSource(DataSource);
				if (AutoWaitScreen)
				{
					// Opens the busy screen
					IWorkflowResponse<IBusySection> response = WorkflowEngine.PlatformSpecific.CreateBusySection(context);
					scope.SetBusySection(response.Data);
					// Returned before the try, so a suspended process leaves the busy section
					// stored but not closed here.
					if (response.SuspendProcess)
						return response;
				}
			}
			
			// The finally block closes whatever busy section the scope holds, including one from a
			// reused scope.
			try
			{
				// The label state is reused when it is current; otherwise it is created with the
				// scope's data source allowed to override writable contracts.
				WorkflowStates.LabelState state = scope.GetCurrentScope() as WorkflowStates.LabelState;
				if (state == null)
				{
					state = new WorkflowStates.LabelState(scope);
					state.AllowOverrideWritableContracts(scope.GetDataSource());
				}
				return WorkflowStates.ResolveResponse(Action, context, state);
			}
			finally
			{
				// Close busy screen if autowait is in effect
				if (scope.GetBusySection() != null)
					scope.GetBusySection().Close();
			}
		}
		
		internal sealed partial class ExecutionScope : ViewStateBase
		{
			/// <summary>
			/// Holds the busy section opened by AutoWaitScreen so that RunCore's finally block can
			/// close it.
			/// </summary>
			private IBusySection _busySection;
		}
	}
}
