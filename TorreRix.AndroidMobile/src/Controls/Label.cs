/*
 * Renders a flow-engine label as an Android TextView inside a DispatchLinearLayout. Attach first
 * asks the base class for the text to show, and when it is empty and AlwaysShow is off it detaches
 * and creates nothing. Otherwise, on the UI thread, it builds the TextView and applies alignment,
 * layout, font style and colors, text and click handlers in that order before adding it to the
 * parent. The control field is shared state: Attach creates it, Dettach disposes it, and the
 * height, text color, label and enabled-state members reach it through
 * AndroidContext.Instance.RunOnUiThread with EnsureSuccess.
 */
using System;

using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;

using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace TorreRix.AndroidMobile.Controls
{
    [System.Xml.Serialization.XmlRootAttribute("Label", Namespace = "", IsNullable = false)]
    public class Label : LabelAbstract
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private TextView control;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Color? NativeBackgroundColor
        {
            // Nullable: when no background color is computed, SetColors leaves the TextView's
            // default background.
            get { return ImageTools.GetColor(base.ComputedBackgroundColor); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Color NativeTextColor
        {
            get { return ImageTools.GetColor(base.ComputedTextColor); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public override Int32 ControlHeight
        {
            // The height is read on the UI thread into a local that the caller gets once the call
            // returns; it is 0 when no control exists yet.
            get
            {
                int toReturn = 0;

                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    toReturn = control?.Height ?? 0;
                }).EnsureSuccess();

                return toReturn;
            }
            set
            {
                // Existing layout parameters only get their height changed; otherwise new
                // linear-layout parameters are built with the given height.
                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    if (control.LayoutParameters != null)
                        control.LayoutParameters.Height = value;
                    else
                        control.LayoutParameters = this.GetLinearLayout(value);
                }).EnsureSuccess();
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public override object RootControl
        {
            get { return control; }
        }

        /// <summary>
        /// Tooltips have no effect on this control.
        /// </summary>
        public override void SetTooltip(string tooltip)
        {
        }

        protected override void SetTextColor(int color)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                control.SetTextColor(ImageTools.GetColor(color));
            }).EnsureSuccess();
        }

        #region FlowControl implementation

        public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
        {
            object parent = parameters.ParentSystemDependentControl;
            DispatchLinearLayout parentView = parent as DispatchLinearLayout;

            // Only a DispatchLinearLayout parent is accepted; anything else throws rather than
            // returning a failed response.
            if (parentView == null)
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");

            IWorkflowResponse<string> text = base.GetTextToDisplay(parameters);

            // A failed text lookup is returned unchanged, before any view is created.
            if (!text.Succeeded)
                return text;

            // With AlwaysShow off, an empty or null text means the label is detached and Attach
            // still reports success, leaving control unset.
            if (!this.AlwaysShow && String.IsNullOrEmpty(text.Data))
            {
                base.Dettach(parameters);
                return new WorkflowResponse(true);
            }

            IWorkflowResponse result = AndroidContext.Instance.RunOnUiThread(() =>
            {
                control = new TextView(parentView.Context)
                {
                    TextSize = (float)parameters.Engine.Theme.ComputeFontSizeSp(this.FontSize),
                    Focusable = false,
                    SoundEffectsEnabled = true
                };

                // Needed to have the control configured regardless of it's visibility
                base.InitControl(parameters);

                // Alignment only sets Gravity, so it does not depend on the layout set next.
                this.SetTextAlignment();

                this.SetLayouts(parameters.ParentWorkflowControl);

                this.SetColors();

                // The text is set after layout and colors, from the value computed before entering
                // the UI thread.
                control.Text = text.Data;

                this.SetClicksEvents();

                parentView.AddView(control);
            });

            if (!result.Succeeded)
                return result;

            return new WorkflowResponse(true);
        }

        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() => DisposeControl(ref control)).EnsureSuccess(dettachParameters);
        }

        protected override void SetLabel(string text)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.Text = text).EnsureSuccess();
        }

        private void SetLayouts(FlowControl parentControl)
        {
            // Layout rules are tried in order: magic container, then FixedHeight, then
            // HeightPercent, then default linear-layout parameters; the first that applies wins.
            if (base.IsInsideMagicalContainer)
            {
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
                return;
            }

            if (!String.IsNullOrEmpty(this.FixedHeight))
            {
                // FixedHeight is a string parsed to an int and applied through the ControlHeight
                // setter.
                this.ControlHeight = this.FixedHeight.ParseInt32(true);
                return;
            }

            if (!String.IsNullOrEmpty(this.HeightPercent))
            {
                // Height is one percent of FlowForm.WindowHeight times HeightPercent, truncated to
                // int: for a window height of 800 and HeightPercent 25, 800 / 100.0 = 8 and 8 × 25
                // = 200.
                this.ControlHeight = (int)((FlowNumeric)(FlowForm.WindowHeight / 100.0) * (FlowNumeric)this.HeightPercent);
                return;
            }

            this.control.LayoutParameters = this.GetLinearLayout();
        }

        private void SetTextAlignment()
        {
            switch (this.HorizontalTextAlignment)
            {
                case AlignementHorizontalEnum.Centre:
                    // Centre centers on both axes; Gauche and Droite keep vertical centering and
                    // only change the horizontal side.
                    control.Gravity = GravityFlags.Center;
                    break;

                case AlignementHorizontalEnum.Gauche:
                    control.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
                    break;

                case AlignementHorizontalEnum.Droite:
                    control.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
                    break;
            }
        }

        private void SetColors()
        {
            // The typeface is always set, so a non-bold label is explicitly normal weight.
            control.SetTypeface(null, this.ComputedBold ? TypefaceStyle.Bold : TypefaceStyle.Normal);

            if (this.ComputedUnderlined)
            {
                // The underline flag is OR-ed in, keeping the other paint flags.
                control.PaintFlags |= PaintFlags.UnderlineText;
            }

            control.SetTextColor(this.NativeTextColor);

            if (this.NativeBackgroundColor.HasValue)
                control.SetBackgroundColor(this.NativeBackgroundColor.Value);
        }

        private void SetClicksEvents()
        {
            // A click handler is attached only when an OnClick action is defined.
            if (!String.IsNullOrEmpty(this.OnClick))
            {
                control.Click += (sender, e) =>
                {
                    MiscTools.RunTask(() => this.DoClick(), "Libelle clic");
                };
            }

            // A long press is always wired and runs the base double-click behavior, as a task
            // started through MiscTools.RunTask.
            control.LongClick += (sender, e) =>
            {
                MiscTools.RunTask(() => base.DoDoubleClick(), "Libelle double clic");
            };
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => control.Enabled = isEnabled).EnsureSuccess(workflowContext);
        }

        #endregion FlowControl implementation
    }
}
