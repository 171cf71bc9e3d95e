/*
 * Closes the open modal form as a workflow action that may need two runs. The first run captures
 * the current modal form in a ModalFormStep set as the variable bag, asks it to close and keeps
 * the close response in that step. When the platform uses its own control update and the form is
 * already gone, the process is suspended and the next run returns the kept response.
 */
namespace TorreRix.Engine.Actions
{
	using TorreRix.Engine.Core.Messages;
	using TorreRix.Engine.Core.Interfaces;
	using TorreRix.Engine.Forms;
	using System.ComponentModel;
	using System.Xml.Serialization;
	
	[XmlRoot("CloseModalForm", Namespace="", IsNullable=false)]
	public sealed partial class CloseModalForm : ProcessAction, IExecutableAction
	{
		#region Fields
		private bool _SuspendProcessIfCancelled;
		#endregion // Fields
		
		#region Methods
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			ModalFormStep projectState;

			projectState = context.GetVariableBag().GetChildState() as ModalFormStep;
			if (projectState == null)
			{
				projectState = new ModalFormStep(context.GetVariableBag());
				projectState.SetDataSource(this.DataSource);
				// Captured only on the first run; a resumed run reuses the stored target.
				projectState.TargetForm = context.Screen.ModalForm;
			}

			// With no modal form open there is nothing to close, so the action simply succeeds.
			if (projectState.TargetForm == null)
			{
				return new WorkflowResponse
				{
					Succeeded = true,
				};
			}

			context.SetVariableBag(projectState);
			// Set only by the suspension branch below, so this is the second run returning the
			// response of the earlier close request.
			if (projectState.SwitchToNextSectionInsteadOfClosingBusySectionDialog)
			{
				return projectState.BusySection;
			}

			projectState.BusySection = projectState.TargetForm.RequestModalClose(context);
			if (projectState.BusySection.ReturnThisResponseToCaller)
			{
				return projectState.BusySection;
			}

			if (context.Screen.ModalForm == null && !projectState.BusySection.SuspendProcess && WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
			{

				projectState.SwitchToNextSectionInsteadOfClosingBusySectionDialog = true;

				return new WorkflowResponse
				{
					SuspendProcess = true,
					Succeeded = true,
				};
			}

			// The form still being open after the close request counts as cancelled; with
			// SuspendProcessIfCancelled the process and user interface stop, otherwise the close
			// response is returned.
			if (this.SuspendProcessIfCancelled && context.Screen.ModalForm != null)
			{

				return new WorkflowResponse
				{
					Succeeded = true,
					StopProcess = true,
					StopUserInterface = true,
				};
			}

			return projectState.BusySection;
		}
		#endregion // Methods
		
		#region Properties
		[DefaultValue(false), XmlAttribute()]
		public bool SuspendProcessIfCancelled
		{
			get
			{
				return this._SuspendProcessIfCancelled;
			}

			set
			{
				this._SuspendProcessIfCancelled = value;
			}
		}
		#endregion // Properties
		
		#region Nested types
		internal sealed partial class ModalFormStep : ViewStateBase
		{
			// Fields
			private IWorkflowResponse _BusySection;
			private bool _SwitchToNextSectionInsteadOfClosingBusySectionDialog;
			private FormBaseAbstract _TargetForm;
		}
		#endregion // Nested types
	}
}
