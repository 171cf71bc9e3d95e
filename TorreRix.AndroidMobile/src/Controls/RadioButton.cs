/*
 * Wraps a native Android radio button for workflow forms. Attach builds and styles it on the UI
 * thread, registers it with the parent's radio group and adds it to the parent. Every later read
 * or write of its state is marshalled to the UI thread.
 */
using Android.Widget;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.AndroidMobile.Tools.FlowWebControls;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Xml.Serialization;

// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable virtualmemberCallInConstructor
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable UnusedMember.Local

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("RadioButton")]
    public class RadioButton : RadioButtonAbstract
    {
        [XmlIgnore]
        private global::Android.Widget.RadioButton control;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            var parent = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parent == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var result = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Focusable is off so the button does not take keyboard focus inside the form.
                this.control = new global::Android.Widget.RadioButton(parent.Context)
                {
                    Text = this.GetTextToDisplay(parameters),
                    TextSize = parameters.Engine.Theme.ComputeFontSizeSp(this.FontSize),
                    Focusable = false
                };
                // Runs once the native control exists and before colours and checked state are
                // applied.
                this.InitControl(parameters);

                this.control.SetTextColor(this.NativeTextColor);
                this.control.SetButtonDrawable(Resource.Drawable.radiobutton_selector);

                var background = this.BackgroundColor;
                // A background is set only when a computed colour exists; otherwise the native
                // default stays.
                if (background.HasValue)
                {
                    this.control.SetBackgroundColor(background.Value);
                }
                this.control.Checked = this.GetInitialCheckedState(parameters);
                // Joining the parent's group happens before the view is added, so checking this
                // button can uncheck its siblings.
                parent.AddRadioButtonToGroup(this.control);

                // ReSharper disable once VirtualMemberCallInContructor
                this.SetLayouts(parent, parameters.ParentWorkflowControl);

                parent.AddView(this.control);
            });
            if (!result.Succeeded)
            {
                return result;
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Tooltips are not shown by this control; the call has no effect.
        /// </summary>
        public override void SetTooltip(string tooltip)
        {

        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                DisposeControl(ref this.control);
            }).EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// FixedHeight takes precedence over HeightPercent; with neither set, the layout parameters
        /// are left unchanged.
        /// </summary>
        private void SetLayouts(LinearLayout parentView, FlowControl parentControl)
        {
            if (this.IsInsideMagicalContainer)
            {
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
            }
            else
            {
                if (!string.IsNullOrEmpty(this.FixedHeight))
                {
                    this.ControlHeight = ParsingTools.ParseInt32(this.FixedHeight, true);
                }
                else if (!string.IsNullOrEmpty(this.HeightPercent))
                {
                    // Full width, and height as a share of the window: window height 800 and
                    // HeightPercent "25" give 800 / 100 × 25 = 200.
                    this.control.LayoutParameters = new FrameLayout.LayoutParams(
                        FrameLayout.LayoutParams.MatchParent,
                        (int)((FlowNumeric)(FlowForm.WindowHeight / 100D) * (FlowNumeric)this.HeightPercent));
                }
            }
        }

        protected override void SetCheckedState(bool isChecked)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.control.Checked = isChecked;
            }).EnsureSuccess();
        }

        protected override void SetText(string text)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.control.Text = text;
            }).EnsureSuccess();
        }

        protected override bool IsChecked()
        {
            bool ischecked = false;
            // Reads the state on the UI thread; if that call fails, the error is logged and the
            // property is read directly as a fallback.
            var errorMsg = AndroidContext.Instance.RunOnUiThread(() =>
            {
                ischecked = this.control.Checked;
            });
            if (!errorMsg.Succeeded)
            {
                errorMsg.LogAsError(this.CreateWorkflowContext());
                return this.control.Checked;
            }
            return ischecked;
        }

        [XmlIgnore]
        private global::Android.Graphics.Color? BackgroundColor
        {
            get
            {
                // Null when no computed background colour exists, which Attach uses to skip
                // setting a background.
                return this.ComputedBackgroundColor?.GetColor();
            }
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.control.Enabled = isEnabled;
            }).EnsureSuccess(workflowContext);
        }

        [XmlIgnore]
        private global::Android.Graphics.Color NativeTextColor
        {
            get
            {
                return this.TextColorArgb.GetColor();
            }
        }

        [XmlIgnore]
        public override object RootControl
        {
            get { return this.control; }
        }
    }
}
