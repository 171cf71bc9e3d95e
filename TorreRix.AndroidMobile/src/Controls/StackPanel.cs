/*
 * Hosts child workflow controls in a vertical DispatchLinearLayout, which is wrapped in a
 * ScrollView unless the panel contains a slidable control. Attach builds the native views on the
 * UI thread and then attaches the children through FlowFormAbstract.PortableAttachControls outside
 * that call. Last, it adds the root view to the parent and wires the click handlers. When
 * VirtualControlContents is set, further child batches are loaded in the background: first until
 * their summed height passes the window height, then each time the user scrolls to the bottom. The
 * control field is created in Attach and disposed in Dettach.
 */
using System.Linq;
using System.Xml.Serialization;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using System;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("StackPanel", Namespace = "", IsNullable = false)]
    public class StackPanel : StackPanelAbstract
    {
        [XmlIgnore]
        private ViewGroup control;

        [XmlIgnore]
        private DispatchLinearLayout linearLayout;

        public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
        {
            var parentControlAsAndroid = parameters.ParentSystemDependentControl;
            // Only a DispatchLinearLayout parent is accepted, since the panel's root view is added
            // to it at the end of Attach.
            if (!(parentControlAsAndroid is DispatchLinearLayout parentView))
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var attachOnUiThreadResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Native views are created first so SetDrawablesAndPadding has a control to style;
                // a failure here returns before any child is attached.
                CreateControls(parentView);
                this.SetLayouts(parameters.ParentWorkflowControl);
                this.SetDrawablesAndPadding(this.control);
            }, false);

            if (!attachOnUiThreadResponse.Succeeded)
            {
                return attachOnUiThreadResponse;
            }

            // Children are attached into linearLayout after the UI-thread step, so their parent
            // view already exists.
            var attachControlsResponse = FlowFormAbstract.PortableAttachControls(this.linearLayout, this, this.Contenu, parameters);

            // A null control ends Attach with the children's result, without adding anything to
            // the parent view.
            if (!attachControlsResponse.Succeeded || this.control == null)
            {
                return attachControlsResponse;
            }

            var attachEndResponse = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    // SetLayouts runs a second time once the children are attached, just before
                    // the root view joins the parent.
                    this.SetLayouts(parameters.ParentWorkflowControl);
                    parentView.AddView(this.control);
                    SetClickEvents();
                }, false);

            if (!attachEndResponse.Succeeded)
            {
                return attachEndResponse;
            }

            return attachControlsResponse;
        }

        private void SetClickEvents()
        {
            // Handlers are only wired when a workflow action is named, and each action runs
            // through MiscTools.RunTask off the UI thread.
            if (!string.IsNullOrEmpty(this.OnClick))
            {
                this.control.Click += (object sender, EventArgs e) =>
                {
                    MiscTools.RunTask(() => this.DoClick(), nameof(this.OnClick));
                };
            }

            if (!string.IsNullOrEmpty(this.OnDoubleClick))
            {
                // The double-click action is bound to Android's long press.
                this.control.LongClick += (object sender, View.LongClickEventArgs e) =>
                {
                    MiscTools.RunTask(() => this.DoDoubleClick(), nameof(this.OnDoubleClick));
                };
            }
        }

        protected override void BeforeRemovingAllChildren(WorkflowContext workflowContext)
        {
            // Nothing to clear if Attach never built the layout.
            if (this.linearLayout == null)
            {
                return;
            }

            AndroidContext.Instance.RunOnUiThread(() => this.linearLayout.RemoveAllViews(), false).EnsureSuccess(workflowContext);
        }

        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The scroll handler is removed on the UI thread before the control is disposed.
                this.DettachScrollingEvents();
                FlowControl.DisposeControl(ref this.control);
            }, false).EnsureSuccess(dettachParameters);
        }

        private void CreateControls(ViewGroup parentView)
        {
            linearLayout = new DispatchLinearLayout(parentView.Context)
            {
                Orientation = Android.Widget.Orientation.Vertical,
                LayoutParameters = this.GetLinearLayout(null, 0)
            };

            // With a slidable child, the layout becomes the root directly, with no ScrollView
            // around it.
            if (base.ContainsSlidableControl)
            {
                control = linearLayout;
                return;
            }

            control = CreateScrollBarControl(parentView);
        }

        private ScrollView CreateScrollBarControl(ViewGroup parentViewGroup)
        {
            ScrollView scrollView;

            // -1 is MATCH_PARENT for both sizes. Without a fixed height, the view also gets weight
            // 1 so it takes the remaining space of a weighted parent. FillViewport stretches short
            // content to the viewport height.
            if (!string.IsNullOrEmpty(base.FixedHeight))
            {
                scrollView = new ScrollView(parentViewGroup.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(-1, -1),
                    FillViewport = true,
                };
            }
            else
            {
                scrollView = new ScrollView(parentViewGroup.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(-1, -1, 1f),
                    FillViewport = true
                };
            }

            scrollView.AddView(this.linearLayout);

            // The scroll and layout handlers only serve virtualized contents, so they are attached
            // only then.
            if (base.VirtualControlContents != null)
            {
                scrollView.ScrollChange += ScrollViewScrollChange;
                scrollView.LayoutChange += ScrollViewLayoutChange;
            }

            return scrollView;
        }

        protected override void InnerSectionRefreshed(WorkflowContext workflowContext)
        {
            // After a section refresh, the panel is filled again until it covers the window.
            this.PreloadVirtualizedControls();
        }

        private void ScrollViewLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            // Runs the initial preload on the first layout change and then unsubscribes itself, so
            // later layout passes don't repeat it; errors are logged, not thrown.
            try
            {
                this.PreloadVirtualizedControls();
                ((View)sender).LayoutChange -= ScrollViewLayoutChange;
            }
            catch (Exception ex)
            {
                LoggingTools.LogError($"{nameof(StackPanel)}::{nameof(ScrollViewLayoutChange)}", ex, false);
            }
        }

        private void PreloadVirtualizedControls()
        {
            if (base.VirtualControlContents == null)
            {
                return;
            }

            // Loads batches of virtualized controls in a background task until the summed
            // ControlHeight of Contenu exceeds FlowForm.WindowHeight or the source reports its
            // end. Example: with a window height of 1000 and 300 pixels added per batch, the total
            // goes 300, 600, 900, 1200, so the loop stops after four batches.
            MiscTools.RunTask(() =>
            {
                int totalHeight = 0;
                bool continueFetching;

                do
                {
                    var response = base.VirtualControlContents.LoadNextControls();
                    continueFetching = !response.EndOfVirtualizedControls;

                    // Once the source reports its end, the loop stops without measuring heights
                    // again.
                    if (continueFetching == false)
                    {
                        return;
                    }

                    try
                    {
                        // If measuring throws, totalHeight keeps its previous value, so the loop
                        // goes on fetching.
                        totalHeight = this.Contenu.Sum(item => item.ControlHeight);
                    }
                    catch (Exception)
                    {
                        // Je n'ai pas trouvé de moyen d'avoir une méthode fiable pour trouver la hauteur de chacun
                        // des éléments controlés. Dans ce cas, je prends pour acquis que tout fonctionne.
                    }
                }
                while (totalHeight <= FlowForm.WindowHeight);
            }, "PreloadVirtualizedControls");
        }

        private void DettachScrollingEvents()
        {
            // Only a ScrollView built for virtualized contents had the handler attached.
            if (this.control is ScrollView sv && this.VirtualControlContents != null)
            {
                sv.ScrollChange -= ScrollViewScrollChange;
            }
        }

        #region "ScrollViewer.ScrollChanged"
        private void ScrollViewScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            try
            {
                var scrollView = (ScrollView)e.V;

                if (scrollView == null)
                {
                    return;
                }

                // Largest scroll offset is content height minus viewport height. With content 2000
                // and viewport 800 it is 1200, so a ScrollY of 1200 or more means the bottom is
                // reached and the next batch is requested.
                int lastChildBottomY = this.linearLayout.Height - scrollView.Height;

                if (e.ScrollY < lastChildBottomY)
                {
                    return;
                }

                base.VirtualControlContents.LoadNextControls();
            }
            catch (Exception ex)
            {
                LoggingTools.LogError($"{nameof(StackPanel)}::{nameof(ScrollViewScrollChange)}", ex, false);
            }
        }
        #endregion

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            // Only the root view's Enabled flag changes; child views are not touched here.
            AndroidContext.Instance.RunOnUiThread(() => control.Enabled = isEnabled, false).EnsureSuccess(workflowContext);
        }

        [XmlIgnore]
        public override object RootControl => control;

        [XmlIgnore]
        public Color? NativeBackgroundColor => ImageTools.GetColor(base.ComputedBackgroundColor);
    }
}
