/*
 * Wraps a native Android check box as a workflow control. Attach builds the widget on the UI
 * thread inside a DispatchLinearLayout parent. Every later read or write of the widget also goes
 * through AndroidContext.Instance.RunOnUiThread. When the user toggles the box,
 * ControlCheckedChange passes the new state to the inherited CheckedChange. Programmatic changes
 * through SetCheckedState unhook that handler first, so they do not report back as user input.
 */
using System;
using Android.Widget;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.API.Controls.ControlsAPI.Events;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using Android.Views;
using TorreRix.Engine.Core;
using ParsingTools = TorreRix.Engine.ParsingTools;

namespace TorreRix.AndroidMobile.Controls
{
	/// <summary>
	/// A toggle button that can be switched between checked and unchecked states.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("CheckBox", Namespace = "", IsNullable = false)]
	public class CheckBox : CheckBoxAbstract
	{
		/// <summary>
		/// The control.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		Android.Widget.CheckBox control;
		
		/// <summary>
		/// Sets the tooltip. Tooltips do not exist in Android API levels below 26 (8.x)
		/// </summary>
		/// <param name="tooltip">Tooltip.</param>
		public override void SetTooltip(string tooltip)
		{
			// This system don't have tooltip.
		}
		
		/// <summary>
		/// Throws if the parent is not a DispatchLinearLayout. A failed UI-thread response is
		/// returned unchanged; otherwise a new successful response is returned.
		/// </summary>
		public override IWorkflowResponse Attach(AttachParameters parameters)
		{
			DispatchLinearLayout parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
			if (parentView == null)
			{
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}
			
			IWorkflowResponse toReturn = AndroidContext.Instance.RunOnUiThread(() =>
				{
					control = new Android.Widget.CheckBox(parentView.Context)
					{
						Text = GetTextToDisplay(parameters),
						TextSize = parameters.Engine.Theme.ComputeFontSizeSp(FontSize),
						Focusable = false,
					};
					InitControl(parameters);
					control.SetButtonDrawable(Resource.Drawable.checkbox_state_list);
					control.SetTextColor(NativeTextColor);
					if (BackgroundColor != null)
					{
						control.SetBackgroundColor(BackgroundColor.Value);
					}
					// The initial state is assigned before ControlCheckedChange is attached below,
					// so setting it never raises a CheckedChange for the workflow.
					AndroidContext.Instance.RunOnUiThread(() =>
					{
						// Call get initial state just before adding the event
						control.Checked = this.GetInitialCheckedState(parameters);
					}).EnsureSuccess(parameters);
					control.CheckedChange += ControlCheckedChange;
					// SetLayouts may set ControlHeight, whose setter writes
					// control.LayoutParameters, so it must run after the widget is created and
					// before it is added to the parent.
					SetLayouts(parameters.ParentWorkflowControl);
					parentView.AddView(control);
					
				});
			if (!toReturn.Succeeded)
			{
				return toReturn;
			}

			return new WorkflowResponse(true);
		}
		
		/// <summary>
		/// Detaching the handler around the assignment keeps a programmatic change from being
		/// forwarded to CheckedChange as if the user had clicked.
		/// </summary>
		protected override void SetCheckedState(bool isChecked)
		{
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                control.CheckedChange -= ControlCheckedChange;
                control.Checked = isChecked;
				control.CheckedChange += ControlCheckedChange;
            }).EnsureSuccess();
		}
		
		/// <summary>
		/// Hands the new state to MiscTools.RunTask under the name "CheckedChange" instead of
		/// calling CheckedChange directly inside the Android event.
		/// </summary>
		private void ControlCheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
		{
			MiscTools.RunTask(()=>CheckedChange(e.IsChecked), "CheckedChange");
		}
		
		/// <summary>
		/// Picks the height source in a fixed order: magic container, then FixedHeight, then
		/// HeightPercent. When none applies, the height is left as it is.
		/// </summary>
		private void SetLayouts(FlowControl parentControl)
		{
			if (IsInsideMagicalContainer)
			{
				AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
			}
			else if (!string.IsNullOrEmpty(FixedHeight))
			{
				ControlHeight = ParsingTools.ParseInt32(FixedHeight, true);
			}
			else if (!string.IsNullOrEmpty(HeightPercent))
			{
				// With WindowHeight 800 and HeightPercent "25", 800 / 100.0 gives 8, and 8 times
				// 25 gives a height of 200.
				ControlHeight = (int)((FlowNumeric)(FlowForm.WindowHeight / 100.0) * (FlowNumeric)HeightPercent);
			}
		}
		
		protected override void Dettach(DettachParameters dettachParameters)
        {
			AndroidContext.Instance.RunOnUiThread(() =>
				{
					// The field is passed by ref so that DisposeControl can change the reference
					// it holds.
					FlowControl.DisposeControl(ref control);
				}).EnsureSuccess(dettachParameters);
		}
		
		protected override void SetText(string text)
		{
			AndroidContext.Instance.RunOnUiThread(() =>
				{
                	control.Text = text;
				}).EnsureSuccess();
		}
		
		protected override bool IsChecked()
		{
            bool toReturn = false;
            // The UI-thread lambda writes into a captured local, which keeps its false default if
            // the lambda does not set it.
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                toReturn = control.Checked;
            }).EnsureSuccess();
            return toReturn;
		}
		
		/// <summary>
		/// Gets or sets the control height.
		/// </summary>
		/// <value>The height of the control.</value>
		[System.Xml.Serialization.XmlIgnore]
		public override int ControlHeight
		{
			get
			{
                int toReturn = 0;
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // Yields 0 when there is no widget, either before Attach or after
                    // DisposeControl has cleared it.
                    toReturn = control?.Height ?? 0;
                }).EnsureSuccess();
                return toReturn;
			}
			set
			{
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // Changes the height on existing layout parameters in place; when there are
                    // none, it creates them from GetLinearLayout(value).
                    if (control.LayoutParameters != null)
                    {
                        control.LayoutParameters.Height = value;
                    }
                    else
                    {
                        control.LayoutParameters = this.GetLinearLayout(value);
                    }
                }).EnsureSuccess();
			}
		}
		
		/// <summary>
		/// Gets the root control.
		/// </summary>
		/// <value>The root control.</value>
		[System.Xml.Serialization.XmlIgnore]
		public override object RootControl { get { return control; } }
		
		/// <summary>
		/// Null when no background colour is computed, in which case Attach leaves the widget's
		/// default background.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		Android.Graphics.Color? BackgroundColor { get { return ComputedBackgroundColor?.GetColor(); } }
		
		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
		{
			AndroidContext.Instance.RunOnUiThread(() =>
				{
					control.Enabled = isEnabled;
				}).EnsureSuccess(workflowContext);
		}
		
		[System.Xml.Serialization.XmlIgnore]
		Android.Graphics.Color NativeTextColor { get { return TextColorArgb.GetColor(); } }
	}
}
