/*
 * Connects the workflow engine's date control to the summary form of DateTimePicker. Attach
 * creates the control on the UI thread with the local time, runs the base InitDate, and then adds
 * the control to a DispatchLinearLayout parent. Every later read or write (height, enabled state,
 * date) goes through RunOnUiThread, so it can be called from other threads.
 */
using System;
using System.Xml.Serialization;

using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;

namespace TorreRix.AndroidMobile.Controls
{
	/// <summary>
	/// The control is serialized under the element name DateTimePicker, and the Android view itself
	/// is excluded from serialization.
	/// </summary>
	[XmlRoot("DateTimePicker")]
	public class EditDate : DateTimePickerAbstract
	{
		[XmlIgnore]
		private DateTimePicker control;

		public EditDate()
		{
		}

		[XmlIgnore]
		public override int ControlHeight
		{
			get
			{
				// Returns 0 when the control has not been created yet or has been disposed.
				int toReturn = 0;
				AndroidContext.Instance.RunOnUiThread(() => toReturn = this.control?.Height ?? 0).EnsureSuccess();
				return toReturn;
			}

			set
			{
				AndroidContext.Instance.RunOnUiThread(() =>
				{
					// An existing layout keeps its other parameters and only its height changes;
					// otherwise a new linear-layout parameter set is created with that height.
					if (this.control.LayoutParameters != null)
					{
						this.control.LayoutParameters.Height = value;
					}
					else
					{
						this.control.LayoutParameters = this.GetLinearLayout(value);
					}
				}).EnsureSuccess();
			}
		}

		[XmlIgnore]
		public override object RootControl => this.control;

		public override IWorkflowResponse Attach(AttachParameters parameters)
		{
			object parent = parameters.ParentSystemDependentControl;
			DispatchLinearLayout parentView = parent as DispatchLinearLayout;

			if (parentView == null)
			{
				// Only a DispatchLinearLayout parent is accepted; any other parent type, or null,
				// throws instead of returning a failed response.
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}

			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				// The DateTime constructor builds the summary form, so this control shows labels
				// and opens the picker dialog when tapped.
				this.control = new DateTimePicker(AndroidContext.Instance.MainActivity, DateTimeTools.GetLocal(parameters));
				this.SetLayouts();
			});

			if (!response.Succeeded)
			{
				return response;
			}

			// InitDate runs after the control exists and before it is added to the parent; any
			// failed step returns its response, and the view is then not added.
			response = this.InitDate(parameters);

			if (!response.Succeeded)
			{
				return response;
			}

			response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				parentView.AddView(this.control);
			});

			if (!response.Succeeded)
			{
				return response;
			}

			return new WorkflowResponse(true);
		}

		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			AndroidContext.Instance.RunOnUiThread(() => this.control.Enabled = isEnabled).EnsureSuccess(workflowContext);
		}

		protected override void Dettach(DettachParameters dettachParameters)
		{
			AndroidContext.Instance.RunOnUiThread(() => DisposeControl(ref this.control)).EnsureSuccess(dettachParameters);
		}

		protected override DateTime? GetDate()
		{
			// Starts from the local time, which the UI-thread lambda replaces with the control's
			// SelectedDateTime, so a null is never returned.
			DateTime toReturn = DateTimeTools.GetLocal(this.CreateWorkflowContext());

			AndroidContext.Instance.RunOnUiThread(() => toReturn = this.control.SelectedDateTime).EnsureSuccess();

			return toReturn;
		}

		protected override void SetDate(DateTime? date)
		{
			// A null date is replaced with DateTime.Now. On this summary-form control,
			// UpdateDateTime stores the value and rewrites both labels.
			AndroidContext.Instance.RunOnUiThread(() => this.control.UpdateDateTime(date ?? DateTime.Now)).EnsureSuccess();
		}

		private void SetLayouts()
		{
			this.control.LayoutParameters = this.GetLinearLayout();
		}
	}
}
