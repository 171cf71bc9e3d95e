/*
 * Builds the Android views for an auto-fill panel and lays out its children along one axis. Attach
 * first creates an inner DispatchLinearLayout on the UI thread and may wrap it in a ScrollView.
 * The shared PortableAttachControls then attaches the children into that inner layout. A second
 * UI-thread pass sets the layouts, adds the outer view to the parent and wires the click handlers.
 * For each child, the static SetMagicContainerPropertiesToChildElement derives margins, width,
 * weight and minimum size from the container's spacing and orientation. The fields control and
 * linearLayout stay null until Attach's first UI-thread pass has run.
 */
using Android.Graphics;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controls;
using Android.Graphics.Drawables;
using Android.Gestures;
using Android.Views;
using Android.Content;
using Android.App;
using Android.Locations;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Forms;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("AutoFillPanel", Namespace = "", IsNullable = false)]
    public class AutoFillPanel : AutoFillPanelAbstract
    {
        /// <summary>
        /// Outer view that is added to the parent and returned by RootControl: either the
        /// ScrollView wrapper or the same object as linearLayout.
        /// </summary>
        [XmlIgnore]
        private ViewGroup control;

        /// <summary>
        /// Inner layout that always receives the children, whether or not it is wrapped.
        /// </summary>
        [XmlIgnore]
        private DispatchLinearLayout linearLayout;

        /// <summary>
        /// Throws when the parent native control is not a DispatchLinearLayout. The work is split
        /// into two UI-thread passes around PortableAttachControls, so the children go into
        /// linearLayout after it exists but before control joins the parent. Any failed response is
        /// returned immediately, and the later steps are skipped.
        /// </summary>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            var parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parentView == null)
            { throw new InvalidOperationException("parent as DispatchLinearLayout is null"); }

            var parentControlResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Order matters: HandleMinimumElementHeight wraps linearLayout, so it must already
                // exist, and control must be set before drawables and padding are applied to it.
                this.CreateLinearLayout(parentView);

                this.HandleMinimumElementHeight(parentView);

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

                this.SetClickEvents();
            }, false);
            if (!controlResponse.Succeeded)
            { return controlResponse; }

            return response;
        }

        /// <summary>
        /// Click is mapped to OnClick and LongClick to OnDoubleClick. A handler is attached only
        /// when its script name is non-empty, and each one hands the work to MiscTools.RunTask,
        /// tagged with the member name.
        /// </summary>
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

        protected override void BeforeRemovingAllChildren(WorkflowContext workflowContext)
        {
            // control is the ScrollView or the inner layout itself; children live in the inner
            // layout, so it is cleared while a wrapper ScrollView keeps holding it.
            if (this.control == null)
            { return; }

            // Does nothing if Attach has not yet set control.
            AndroidContext.Instance.RunOnUiThread(() => { this.linearLayout?.RemoveAllViews(); }, false).EnsureSuccess(workflowContext);
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            // Disposes the outer view on the UI thread; the field is passed by reference to
            // DisposeControl, and a failure is reported through EnsureSuccess.
            AndroidContext.Instance.RunOnUiThread(() => { DisposeControl(ref control); }, false).EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// Hides the base static hook. It returns without changes when the child is null or the
        /// container is not an AutoFillPanelAbstract. Spacing values that cannot be converted
        /// become 0.
        /// </summary>
        public new static void SetMagicContainerPropertiesToChildElement(FlowControl container, FlowControl childElement)
        {
            if (childElement == null)
            { return; }

            var foundContainer = container as AutoFillPanelAbstract;
            if (foundContainer == null)
            { return; }

            var horizontalSpacing = foundContainer.ComputedHorizontalSpacing.ToSystemScreenUnit().GetValueOrDefault();
            var verticalSpacing = foundContainer.ComputedVerticalSpacing.ToSystemScreenUnit().GetValueOrDefault();

            // Compared with Equals against the last item of Contenu; an empty Contenu gives false.
            bool isLastControl = foundContainer.Contenu.LastOrDefault()?.Equals(childElement) ?? false;

            // Starts from MatchParent with weight 1 and adds spacing. Horizontal example with
            // horizontal spacing 8 and vertical spacing 4: every child gets top 4, bottom 4 and
            // left 8, and only the last child also gets right 8, so every gap, including both
            // outer edges, is 8.
            var layouts = childElement.GetLinearLayout(LinearLayout.LayoutParams.MatchParent, 1f);
            layouts.TopMargin += (int)verticalSpacing;
            layouts.LeftMargin += (int)horizontalSpacing;

            var controlView = (View)childElement.RootControl;

            // The vertical branch mirrors this: every child gets right spacing, and only the last
            // child gets bottom spacing.
            if (foundContainer.Orientation == OrientationEnum.Horizontal)
            {
                layouts.BottomMargin += (int)verticalSpacing;
                if (isLastControl)
                {
                    layouts.RightMargin += (int)horizontalSpacing;
                }

                var autoWidth = childElement as IAutoWidth;
                bool isChildAutoWidth = autoWidth != null && autoWidth.ComputedAutoWidth;
                // True when the child is a generic container holding exactly one element, and that
                // element computes auto width.
                bool IsChildChildAutoWidth
                    = (childElement as IGenericContainer) is { } genericContainer
                    && genericContainer.Contenu.SafeListCount() is 1
                    && genericContainer.Contenu[0] is IAutoWidth { } automationPeer
                    && automationPeer.ComputedAutoWidth;

                var widthControl = childElement as IWidthControl;

                // Width precedence: auto width (wrap content, no weight), then a positive percent,
                // then a fixed width, and otherwise width 0.
                if (isChildAutoWidth || IsChildChildAutoWidth)
                {
                    layouts.Width = LinearLayout.LayoutParams.WrapContent;
                    layouts.Weight = 0f;

                    if (IsChildChildAutoWidth)
                    {
                        var elementActuel = controlView as ViewGroup;
                        // Descends through first children while they are non-FrameLayout
                        // ViewGroups. At the first leaf or FrameLayout, an ImageView, TextView or
                        // FrameLayout is stretched to MatchParent height. No walk happens when the
                        // root view itself is a FrameLayout.
                        while (elementActuel != null && !(controlView is FrameLayout) && elementActuel.ChildCount > 0)
                        {
                            var elementSuivant = elementActuel.GetChildAt(0);
                            if (elementSuivant is ViewGroup && !(elementSuivant is FrameLayout))
                            {
                                elementActuel = (ViewGroup)elementSuivant;
                            }
                            else
                            {
                                if (elementSuivant is ImageView || elementSuivant is TextView || elementSuivant is FrameLayout)
                                {
                                    elementSuivant.LayoutParameters.Height = LinearLayout.LayoutParams.MatchParent;
                                }
                                elementActuel = null;
                            }
                        }
                    }
                }
                else if (widthControl != null && widthControl.ComputedWidthPercent != null && widthControl.ComputedWidthPercent > 0)
                {
                    // Percent of the window's decor width: for example, 1080 / 100 × 25 gives 270.
                    layouts.Width = (int)(((Activity)AndroidContext.Instance.MainActivity).Window.DecorView.Width / 100d * widthControl.ComputedWidthPercent.Value);
                    layouts.Weight = 0f;
                }
                else if (widthControl != null && widthControl.ComputedWidth != null)
                {
                    layouts.Width = widthControl.ComputedWidth.GetValueOrDefault();
                    layouts.Weight = 0f;
                }
                else
                {
                    // Weight stays 1 from above, so zero-width children share the remaining space
                    // by weight.
                    layouts.Width = 0;
                }
            }
            else
            {
                layouts.RightMargin += (int)horizontalSpacing;
                if (isLastControl)
                {
                    layouts.BottomMargin += (int)verticalSpacing;
                }
            }

            // Minimum sizes apply in both orientations and are parsed from the container's
            // strings.
            if (!string.IsNullOrEmpty(foundContainer.MinimumItemHeight))
            {
                controlView.SetMinimumHeight(ParsingTools.ParseInt32(foundContainer.MinimumItemHeight, true, null));
            }

            if (!string.IsNullOrEmpty(foundContainer.MinimumItemWidth))
            {
                controlView.SetMinimumWidth(ParsingTools.ParseInt32(foundContainer.MinimumItemWidth, true, null));
            }

            // Assigned last, so all the margin, width and weight changes take effect together.
            controlView.LayoutParameters = layouts;
        }

        private void CreateLinearLayout(ViewGroup parentViewGroup)
        {
            // Any orientation other than Vertical gives a horizontal layout.
            this.linearLayout = new DispatchLinearLayout(parentViewGroup.Context)
            {
                Orientation = this.Orientation == OrientationEnum.Vertical ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal,
                LayoutParameters = this.GetLinearLayout(null, 1f),
            };
        }

        private void HandleMinimumElementHeight(ViewGroup parentViewGroup)
        {
            // A ScrollView wrapper is used only when MinimumItemHeight is set and neither
            // HeightPercent nor FixedHeight is set; otherwise control is the inner layout itself.
            if (!string.IsNullOrEmpty(this.MinimumItemHeight) && string.IsNullOrEmpty(this.HeightPercent) && string.IsNullOrEmpty(this.FixedHeight))
            {
                this.control = new ScrollView(parentViewGroup.Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(
                    LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.MatchParent,
                    1f),
                };

                this.control.AddView(linearLayout);
            }
            else
            {
                this.control = this.linearLayout;
            }
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            // Only the outer view is toggled. This assumes Attach has already set control.
            AndroidContext.Instance.RunOnUiThread(() => { control.Enabled = isEnabled; }, false).EnsureSuccess(workflowContext);
        }

        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return control;
            }
        }

        [XmlIgnore]
        public Color? NativeBackgroundColor
        {
            get
            {
                // Native color derived from the computed background color.
                return this.ComputedBackgroundColor.GetColor();
            }
        }
    }
}
