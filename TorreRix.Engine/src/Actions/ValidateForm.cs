/*
 * Runs the current screen's form fill as a workflow action, and reports success without doing
 * anything when environment swapping is allowed and the context belongs to a non-current engine,
 * or when the screen has no form. Validation rejects the action when it is set to run as a
 * background job, with a localized message, and otherwise defers to the base checks.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using static TorreRix.Engine.Controls.FlowControl;

namespace TorreRix.Engine.Actions
{
	[XmlRoot("ValidateForm", Namespace = "", IsNullable = false)]
	public sealed class ValidateForm : ProcessAction, IAuthenticationAction
	{
		[XmlAttribute]
		[DefaultValue(false)]
		public bool DisableInputValidityCheck { get; set; }

		internal override   IWorkflowResponse RunCore( WorkflowContext context)
		{

			if (WorkflowWalletManager .AllowEnvironmentSwapping && context .Engine !=WorkflowManager .CurrentEngine )
			{
				//dont try to evaluate anything if the screen/form is not the current
				return new WorkflowResponse(){Succeeded = true};
			}
			var form = context.Screen.Form;
			if (form == null)
				return new WorkflowResponse() {Succeeded = true};

			var fillData = new FillDataContext(context);
			// Copies the attribute into the fill context so FillData can skip input-validity
			// checks when it is true; it defaults to false.
			fillData.DisableInputValidity = this.DisableInputValidityCheck;
			return form.FillData(fillData);
		}

		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// A background job is refused before the base checks run.
			if (this.BackgroundJob)
			{
				return new WorkflowResponse {Succeeded = false,UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037971146)};
			}
			return base.Validate(context);
		}
	}
}
