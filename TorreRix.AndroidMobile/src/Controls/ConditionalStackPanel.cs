/*
 * Builds a vertical stack panel whose children sit in an inner DispatchLinearLayout. That layout
 * is wrapped in a ScrollView unless ContainsSlidableControl is set. Attach creates the views on
 * the UI thread and lets PortableAttachControls attach the children. A second pass then re-applies
 * layouts, adds control to the parent and clears it when it holds no views. When
 * VirtualControlContents exists, ScrollView events load further children: once after the first
 * layout, until the content is taller than the window, and again whenever scrolling reaches the
 * bottom.
 */
using Android.Graphics;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using System;
using System.Linq;
using TorreRix.Engine;
using TorreRix.AndroidMobile.Layout;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controls;
using TorreRix.AndroidMobile.Forms;
using Android.Graphics.Drawables;
using Android.App;
using Android.Content;
using Android.Gestures;
using Android.Views;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Forms;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("ConditionalStackPanel", Namespace = "", IsNullable = false)]
    public class ConditionalStackPanel: ConditionalStackPanelAbstract
    {
        [XmlIgnore]
        private ViewGroup control;

        [XmlIgnore]
        private DispatchLinearLayout linearLayout;

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            var parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parentView == null)
            { throw new InvalidOperationException("parent as DispatchLinearLayout is null"); }

            var parentControlResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                CreateControls(parentView);
                // Layouts are set here and again after the children are attached, in the second
                // pass.
                this.SetLayouts(parameters.ParentWorkflowControl);
                this.SetDrawablesAndPadding(control);
            }, false);
            if (!parentControlResponse.Succeeded)
            { return parentControlResponse; }

            var response = FlowFormAbstract.PortableAttachControls(linearLayout, this, Contenu, parameters);
            if (!response.Succeeded || control == null)
            { return response; }

            var controlResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.SetLayouts(parameters.ParentWorkflowControl);
                parentView.AddView(control);

                // A ScrollView wrapper always counts the inner layout as a child, so this clears
                // control only when it is the bare linearLayout with no children. The emptied view
                // stays in the parent, click events are not wired, and RootControl then returns
                // null.
                if (control != null && control.ChildCount <= 0)
                { control = null; }

                if (control != null)
                { this.SetClickEvents(); }
            }, false);
            if (!controlResponse.Succeeded)
            { return controlResponse; }

            return response;
        }

        private void SetClickEvents()
        {
            if (!string.IsNullOrEmpty(this.OnClick))
            {
                control.Click += delegate
                {
                    MiscTools.RunTask(() => { this.DoClick(); }, nameof(OnClick));
                };
            }

            if (!string.IsNullOrEmpty(this.OnDoubleClick))
            {
                control.LongClick += delegate
                {
                    MiscTools.RunTask(() => { this.DoDoubleClick(); }, nameof(OnDoubleClick));
                };
            }
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            // The scroll handler is removed before disposal; LayoutChange is removed by its own
            // handler after the first layout.
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.DettachScrollingEvents();
                DisposeControl(ref control);
            }, false).EnsureSuccess(dettachParameters);
        }

        private void CreateControls(ViewGroup parentView)
        {
            linearLayout = new DispatchLinearLayout(parentView.Context)
            {
                Orientation = Orientation.Vertical,
                LayoutParameters = this.GetLinearLayout(),
            };

            // A panel containing a slidable control gets no ScrollView of its own.
            if (ContainsSlidableControl)
            {
                control = linearLayout;
            }
            else
            {
                control = this.CreateScrollBarControl(parentView);
            }
        }

        /// <summary>
        /// Both branches differ only in weight. With FixedHeight there is no weight; otherwise the
        /// weight is 1, so the view takes the parent's remaining space. Both fill their viewport
        /// and have no layout transitions or animations.
        /// </summary>
        private ScrollView CreateScrollBarControl(ViewGroup parentViewGroup)
        {
            ScrollView result;

            if (!string.IsNullOrEmpty(FixedHeight))
            {
                result
                = new ScrollView(parentViewGroup.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(
                        LinearLayout.LayoutParams.MatchParent,
                        LinearLayout.LayoutParams.MatchParent),
                    FillViewport = true,
                };

                result.LayoutTransition = null;
                result.LayoutAnimation = null;
            }
            else
            {
                result
                = new ScrollView(parentViewGroup.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(
                        LinearLayout.LayoutParams.MatchParent,
                        LinearLayout.LayoutParams.MatchParent,
                        1f),
                    FillViewport = true,
                };

                result.LayoutTransition = null;
                result.LayoutAnimation = null;
            }

            result.AddView(linearLayout);

            // Scroll and layout listeners are attached only when there are virtualized contents to
            // load.
            if (this.VirtualControlContents != null)
            {
                result.ScrollChange += ScrollViewScrollChange;
                result.LayoutChange += ScrollViewLayoutChange;
            }

            return result;
        }

        protected override void BeforeRemovingAllChildren(WorkflowContext workflowContext)
        {
            // Clears children from the inner layout; a ScrollView wrapper keeps holding it.
            if (this.linearLayout == null)
            { return; }

            AndroidContext.Instance.RunOnUiThread(() => { this.linearLayout.RemoveAllViews(); }, false).EnsureSuccess(workflowContext);
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            // Null-guarded because Attach may have cleared control.
            AndroidContext.Instance.RunOnUiThread(() => { if (control != null) { control.Enabled = isEnabled; } }, false).EnsureSuccess(workflowContext);
        }

        private void ScrollViewLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            try
            {
                // Removing the handler after preloading makes this run only on the first layout
                // change.
                this.PreloadVirtualizedControls();
                ((View)sender).LayoutChange -= ScrollViewLayoutChange;
            }
            catch (Exception ex)
            {
                LoggingTools.LogError($"{nameof(ConditionalStackPanel)}::{nameof(ScrollViewLayoutChange)}", ex, false);
            }
        }

        /// <summary>
        /// On a background task, loads batches until the summed ControlHeight exceeds the window
        /// height, or until the source reports the end. Example with a window of 1920 and batches
        /// of 800: the totals are 800, then 1600, then 2400, and it stops after the third batch. An
        /// exception during summing leaves totalHeight unchanged, so loading continues.
        /// </summary>
        private void PreloadVirtualizedControls()
        {
            if (this.VirtualControlContents == null)
            { return; }

            MiscTools.RunTask(() =>
            {
                int totalHeight = 0;
                do
                {
                    var response = this.VirtualControlContents.LoadNextControls();
                    if (response.EndOfVirtualizedControls)
                    { return; }

                    try
                    {
                        totalHeight = this.Contenu.Sum(item => item.ControlHeight);
                    }
                    catch (Exception) { }
                } while (totalHeight <= FlowForm.WindowHeight);
            }, nameof(this.PreloadVirtualizedControls));
        }

        private void DettachScrollingEvents()
        {
            var scrollView = control as ScrollView;
            if (scrollView != null)
            {
                scrollView.ScrollChange -= ScrollViewScrollChange;
            }
        }

        private void ScrollViewScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            try
            {
                var scrollView = (ScrollView)e.V;
                if (scrollView == null)
                { return; }

                var heightFirstChild = this.linearLayout.Height;
                var heightScrollView = scrollView.Height;

                // Example: inner height 3000 and viewport 1200 give 1800, so the next batch loads
                // once ScrollY reaches 1800, the bottom.
                var maxScroll = heightFirstChild - heightScrollView;

                if (e.ScrollY < maxScroll)
                { return; }

                this.VirtualControlContents.LoadNextControls();
            }
            catch (Exception ex)
            {
                // Errors are logged without rethrowing, so scrolling continues.
                LoggingTools.LogError($"{nameof(ConditionalStackPanel)}::{nameof(ScrollViewScrollChange)}", ex, false);
            }
        }

        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                // Null when Attach found no child views.
                return control;
            }
        }

        [XmlIgnore]
        public Color? NativeBackgroundColor
        {
            get
            {
                return this.ComputedBackgroundColor.GetColor();
            }
        }
    }
}
