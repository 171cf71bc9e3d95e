/*
 * Shows a horizontal Android progress bar in a workflow form. Attach checks the parent type, then
 * on the UI thread wraps a horizontal ProgressBar in a FrameLayout. It sets the bar's initial
 * progress, layout, padding and vertical scale, and adds the frame to the parent.
 * SetCurrentProgress updates the bar on the UI thread and so depends on Attach having run. Dettach
 * disposes both views.
 */
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using System.Xml.Serialization;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    ///     Classe ProgressBar.
    /// </summary>
    [XmlRoot("ProgressBar", Namespace = "", IsNullable = false)]
    public class ProgressBar : ProgressBarAbstract
    {
        /// <summary>
        /// The FrameLayout is the root added to the parent and returned by RootControl; the
        /// progress bar is its only child.
        /// </summary>
        [XmlIgnore]
        private FrameLayout control;

        [XmlIgnore]
        private global::Android.Widget.ProgressBar progressbar;

        [XmlIgnore]
        public override object RootControl => control;

        /// <inheritdoc />
        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    FlowControl.DisposeControl(ref this.control);
                    FlowControl.DisposeControl(ref this.progressbar);
                }).EnsureSuccess(dettachParameters);
        }

        /// <inheritdoc />
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // The parent check runs before the UI-thread call, so a wrong parent throws instead of
            // returning a failed response.
            var parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parentView is null)
            {
                throw new System.InvalidOperationException($"parent as {nameof(DispatchLinearLayout)} is null");
            }

            var response = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    this.control = new FrameLayout(parentView.Context);
                    this.progressbar = new global::Android.Widget.ProgressBar(this.control.Context, null, global::Android.Resource.Attribute.ProgressBarStyleHorizontal)
                    {
                        LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                            ViewGroup.LayoutParams.MatchParent),
                        Progress = (int)this.GetInitialProgress(parameters)
                    };

                    this.SetLayouts(parameters.ParentWorkflowControl);
                    this.control.AddView(this.progressbar);
                    // ScaleY stretches the frame vertically, which thickens the thin horizontal
                    // bar.
                    this.control.ScaleY = (float)MathAndUnitTools.PixelToSp(5f);
                    parentView.AddView(this.control);
                });
            if (!response.Succeeded)
            {
                return response;
            }

            // On success a new response is returned directly; no base initialization is called
            // here.
            return new WorkflowResponse(FlowBoolean.True);
        }

        private void SetLayouts(FlowControl parentControl)
        {
            // Returns quietly when called before Attach has created the frame.
            if (this.control is null)
            {
                return;
            }

            this.control.SetPadding(GetPixelsFromDip.Three, GetPixelsFromDip.Five, GetPixelsFromDip.Three,
                GetPixelsFromDip.Five);
            this.control.LayoutParameters = this.GetLinearLayout();
            // Inside a magic container the container helper sets the child's layout. Otherwise
            // Weight 0 keeps the bar at its own height instead of sharing spare space. The cast
            // assumes GetLinearLayout returned LinearLayout.LayoutParams.
            if (this.IsInsideMagicalContainer)
            {
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
            }
            else
            {
                ((LinearLayout.LayoutParams)this.control.LayoutParameters).Weight = 0f;
            }
        }

        /// <inheritdoc />
        protected override void SetCurrentProgress(FlowNumeric percent)
        {
            // The second argument asks Android to animate the change. The percent value is
            // converted to an int first.
            AndroidContext.Instance.RunOnUiThread(() => { this.progressbar.SetProgress((int)percent, true); })
                .EnsureSuccess();
        }
    }
}
