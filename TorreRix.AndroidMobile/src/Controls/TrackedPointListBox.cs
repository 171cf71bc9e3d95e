/*
 * Shows a list of tracked points as an Android ListView placed inside a DispatchLinearLayout
 * parent. Attach creates the ListView on the UI thread, fills it through UpdateAndRefresh, and
 * then applies layouts, hooks the click handler and adds the list to the parent. All view work
 * goes through AndroidContext.Instance.RunOnUiThread, and its response is either checked or handed
 * to EnsureSuccess. The nested adapter binds each view model to a TrackedPointLayout row through
 * StaticFillView, which sets labels, colors, background and icons. GetSelectedWaypoint reads the
 * current selection back from that same adapter.
 */
using System;
using System.Xml.Serialization;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("TrackedPointListBox", Namespace = "", IsNullable = false)]
    public class TrackedPointListBox : TrackedPointListBoxAbstract
    {
        /// <summary>
        /// Height of the dark gray divider line drawn between rows, passed to
        /// ListView.DividerHeight, which Android measures in pixels.
        /// </summary>
        const int DividerHeight = 1;

        [XmlIgnore]
        ListView control;
        [XmlIgnore]
        DispatchLinearLayout controlParentView;

        public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
        {
            // The parent must be a DispatchLinearLayout; anything else makes Attach throw before
            // any view is created.
            controlParentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (controlParentView == null)
                throw new System.InvalidOperationException("parent as DispatchLinearLayout is null");

            // Each step returns the first failing response, so later steps never run after a
            // failure.
            IWorkflowResponse operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() => CreateControl(controlParentView.Context));
            if (!operationWorkflowResponse.Succeeded)
                return operationWorkflowResponse;

            // The adapter is filled before the list is shown; if this ran before CreateControl, a
            // visible control would find no ListView and ask for the form to be reloaded.
            operationWorkflowResponse = UpdateAndRefresh(parameters);
            if (!operationWorkflowResponse.Succeeded)
                return operationWorkflowResponse;

            // Layouts, the click handler and insertion into the parent come last, so the list only
            // enters the parent once it is created and filled.
            operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.SetLayouts(parameters.ParentWorkflowControl);
                this.SetClick();
                controlParentView.AddView(this.control);
            });
            if (!operationWorkflowResponse.Succeeded)
                return operationWorkflowResponse;

            return new WorkflowResponse(FlowBoolean.True);
        }

        void CreateControl(Context context)
        {
            TrackedPointListBox currentControl = this;
            // Single choice mode lets at most one row be checked at a time, and that row is what
            // the adapter reports as selected.
            currentControl.control = new ListView(context)
            {
                ChoiceMode = ChoiceMode.Single,
                Divider = new ColorDrawable(Color.DarkGray),
                DividerHeight = DividerHeight,
            };
        }

        protected override void Dettach(FlowControl.DettachParameters dettachParameters)
        {
            // The ListView is disposed on the UI thread, and any failure is reported through
            // EnsureSuccess with the detach parameters.
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                FlowControl.DisposeControl(ref this.control);
            }).EnsureSuccess(dettachParameters);
        }

        void SetClick()
        {
            // With no OnClick handler named, no ItemClick subscription is made, so tapping a row
            // does nothing.
            if (string.IsNullOrEmpty(this.OnClick))
                return;
            // The click callback does not call DoClick inline; it hands DoClick to
            // MiscTools.RunTask instead.
            this.control.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => { MiscTools.RunTask(() => this.DoClick(), "Item clic"); };
        }

        protected override IWorkflowResponse UpdateAndRefresh(FlowControl.UpdateAndRefreshParameters parameters)
        {
            // Starts as success and is overwritten inside the UI lambda, because the lambda cannot
            // return a response itself.
            IWorkflowResponse toReturn = new WorkflowResponse(FlowBoolean.True);
            IWorkflowResponse operationWorkflowResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // A hidden control fetches nothing and keeps its current adapter; the method still
                // reports success.
                if (!this.ControlVisible)
                    return;
                IWorkflowResponse<System.Collections.Generic.List<TrackedPointListBoxAbstract.ViewModel>> getTrackedPointListResponse = this.GetListToDisplay(parameters);
                if (!getTrackedPointListResponse.Succeeded)
                {
                    toReturn = getTrackedPointListResponse;
                    return;
                }
                // A missing ListView is not reported as an error; the successful response asks the
                // engine to stop the interface and reload the current form.
                if (this.control == null)
                {
                    toReturn = new WorkflowResponse()
                    {
                        StopUserInterface = FlowBoolean.True,
                        ReloadCurrentForm = FlowBoolean.True,
                        Succeeded = FlowBoolean.True,
                    };
                    return;
                }
                // Every refresh replaces the adapter with a new one built from the freshly fetched
                // list, so rows always reflect the latest data.
                this.control.Adapter = new WayPointListAdapter(this.control, getTrackedPointListResponse.Data, parameters.Engine);
            });

            // A failure of the UI-thread call itself takes precedence over any response set inside
            // the lambda.
            if (!operationWorkflowResponse.Succeeded)
                toReturn = operationWorkflowResponse;
            return toReturn;
        }

        protected override TrackedPointListBoxAbstract.ViewModel GetSelectedWaypoint()
        {
            TrackedPointListBoxAbstract.ViewModel viewModel = default(TrackedPointListBoxAbstract.ViewModel);
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The adapter must be a WayPointListAdapter; otherwise the lambda throws and the
                // failed call goes to EnsureSuccess.
                if (!(this.control.Adapter is WayPointListAdapter adapter))
                    throw new System.InvalidOperationException("this.control.Adapter as WayPointListAdapter is null");
                // The selection is read on the UI thread and captured into viewModel, which is
                // returned once the call completes.
                viewModel = adapter.GetSelectedItem();
            }).EnsureSuccess();
            return viewModel;
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => { this.control.Enabled = isEnabled; }).EnsureSuccess(workflowContext);
        }

        /// <summary>
        /// Graphic element returned by rootControl
        /// </summary>
        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                // Returns the ListView, which is null until CreateControl runs during Attach.
                return this.control;
            }
        }

        #region Nested class which defines the structure of each line
        /// <summary>
        /// WayPoint list adapter class.
        /// </summary>
        public class WayPointListAdapter : ListAdapterBaseClass<TrackedPointListBoxAbstract.ViewModel, PresenterBaseClass>
        {
            #region Constructors
            public WayPointListAdapter()
                : base()
            {
            }

            public WayPointListAdapter(ListView listView, System.Collections.Generic.IList<TrackedPointListBoxAbstract.ViewModel> items, WorkflowEngine workflowEngine)
                : base(listView, items, workflowEngine)
            {
            }

            /// <summary>
            /// The runtime uses this constructor to wrap an existing Java object from its handle.
            /// </summary>
            public WayPointListAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
               : base(javaReference, transfer)
            {
            }
            #endregion

            /// <summary>
            /// Create the empty view when there is no one in the list
            /// </summary>
            protected override PresenterBaseClass CreateEmptyView(Context context, TrackedPointListBoxAbstract.ViewModel unused, ViewGroup parent)
            {
                // Every row is inflated from TrackedPointLayout; the view model argument plays no
                // part in building the row.
                return new PresenterBaseClass(context, parent, Resource.Layout.TrackedPointLayout);
            }

            /// <summary>
            /// Fill the view with selected items
            /// </summary>
            public static void StaticFillView(PresenterBaseClass view, TrackedPointListBoxAbstract.ViewModel item, bool isSelected, string numberAbrlabel, string optionnalPointLabel, WorkflowContext workflowContext)
            {
                // Both item and view are required; if either is null, an ArgumentNullException
                // naming view is thrown.
                if (item == null || view == null)
                    throw new ArgumentNullException(nameof(view));

                // smallerTextSize and normalTextSize are both converted from 9, and lowerTextSize
                // from 11, so lowerTextSize is the largest; it is used for the first address line.
                float smallerTextSize = (float)MathAndUnitTools.PixelToSp(9),
                    normalTextSize = (float)MathAndUnitTools.PixelToSp(9),
                    lowerTextSize = (float)MathAndUnitTools.PixelToSp(11);

                var control = view.GetControl<TextView>(Resource.Id.stopLabelTextView);
                if (control != null)
                {
                    // Label and address id are joined with a space; for example, a label L and an
                    // AddressId of 12 give "L 12", shown in blue.
                    control.SetTextAndVisibility($"{numberAbrlabel} {item.AddressId}");
                    control.SetTextColor(Color.Blue);
                    control.TextSize = normalTextSize;
                }
                var scheduleDateView = view.GetControl<TextView>(Resource.Id.scheduleDateLabelTextView);

                var trackedView = view.GetControl<TextView>(Resource.Id.trackedDateTextView);
                var trackedTableView = view.GetControl<TableRow>(Resource.Id.trackedTableRow);

                // The schedule and tracked parts are only updated when both the schedule label and
                // the tracked row are present in the layout.
                if (scheduleDateView != null && trackedTableView != null)
                {
                    scheduleDateView.TextSize = normalTextSize;
                    // For a tracked point, the main schedule label shows TrackedLabel and the
                    // scheduled date moves to the smaller gray line in the tracked row. Otherwise
                    // the row is Gone, so it takes no space.
                    if (item.IsTracked)
                    {
                        scheduleDateView.SetTextAndVisibility(item.TrackedLabel);

                        trackedTableView.Visibility = ViewStates.Visible;
                        trackedView.Visibility = ViewStates.Visible;

                        trackedView.SetTextAndVisibility(item.ScheduledDateLabel);
                        trackedView.SetTextColor(Color.DarkGray);
                        trackedView.TextSize = smallerTextSize;
                    }
                    else
                    {
                        scheduleDateView.SetTextAndVisibility(item.ScheduledDateLabel);
                        trackedTableView.Visibility = ViewStates.Gone;
                        trackedView.Visibility = ViewStates.Invisible;
                    }

                    // For an untracked optional point, the stop label set above is overwritten
                    // with the optional-point label in dark green, so the number is not shown.
                    if (!item.IsTracked && item.IsOptional)
                    {
                        var controlStopLabel = view.GetControl<TextView>(Resource.Id.stopLabelTextView);
                        if (controlStopLabel != null)
                        {
                            controlStopLabel.TextSize = normalTextSize;
                            controlStopLabel.SetTextAndVisibility(optionnalPointLabel);
                            controlStopLabel.SetTextColor(Color.DarkGreen);
                        }
                    }
                }


                // The first address line uses the 11 size and the second the 9 size, so the first
                // line stands out.
                control = view.GetControl<TextView>(Resource.Id.fullAddressLineOneTextView);
                if (control != null)
                {
                    control.SetTextAndVisibility(item.FullAddressLine1);
                }
                if (control != null)
                {
                    control.TextSize = lowerTextSize;
                }

                control = view.GetControl<TextView>(Resource.Id.fullAddressLineTwoTextView);
                if (control != null)
                {
                    control.SetTextAndVisibility(item.FullAddressLine2);
                }
                if (control != null)
                {
                    control.TextSize = normalTextSize;
                }

                // From API level 19, selection and tracking are shown by a top-to-bottom gradient:
                // azure to light sky blue when selected, and otherwise white to green-yellow if
                // tracked or to white smoke if not. Below level 19 they are shown with bold and
                // colored text instead.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                    view.Background = isSelected ? new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] { Color.Azure.ToArgb(), Color.LightSkyBlue.ToArgb() }) : new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] { Color.White.ToArgb(), (item.IsTracked ? Color.GreenYellow : Color.WhiteSmoke).ToArgb() });
                else
                {
                    // At this point control holds the second address line view, so the older-API
                    // styling applies to that line, and to the schedule label only when that line
                    // exists.
                    if (control != null)
                    {
                        control.SetTypeface(null, isSelected ? TypefaceStyle.Bold : TypefaceStyle.Normal);
                        control.SetTextColor(item.IsTracked ? Color.GreenYellow : Color.Black);

                        if (scheduleDateView != null)
                        {
                            scheduleDateView.SetTypeface(null, isSelected ? TypefaceStyle.Bold : TypefaceStyle.Normal);
                            scheduleDateView.SetTextColor(item.IsTracked ? Color.GreenYellow : Color.Black);
                        }
                    }
                }
                // The warning icon is shown for an anomaly and hidden otherwise, so a recycled row
                // does not keep it from a previous item.
                if (item.HasAnomaly)
                {
                    // The icon is requested from ImageTools.GetImage at size 15.
                    view.GetControl<ImageView>(Resource.Id.warningImageView).SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Error, 15, workflowContext), false);
                }
                else
                {
                    view.GetControl<ImageView>(Resource.Id.warningImageView).SetImageAndVisibility(null, false);
                }

                // The same applies to the package synthesis icon and text: they are set when a
                // synthesis is present and hidden otherwise.
                if (!string.IsNullOrEmpty(item.PackageSynthesis))
                {
                    view.GetControl<ImageView>(Resource.Id.defaultPackageSynthesisImageView).SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Packages, 15, workflowContext), false);
                    control = view.GetControl<TextView>(Resource.Id.packageSynthesisTextView);
                    if (control != null)
                    {
                        control.SetTextAndVisibility(item.PackageSynthesis);
                        // Color for the package synthesis
                        control.SetTextColor(item.HasIssue ? Color.Red : Color.Black);
                        // Package synthesis text uses the smaller 9 size.
                        control.TextSize = smallerTextSize;
                    }
                }
                else
                {
                    view.GetControl<ImageView>(Resource.Id.defaultPackageSynthesisImageView).SetImageAndVisibility(null, false);
                    // The null-conditional skips the text reset when the layout has no package
                    // synthesis text view.
                    view.GetControl<TextView>(Resource.Id.packageSynthesisTextView)?.SetTextAndVisibility(null);
                }
            }
            /// <summary>
            /// Each row looks up both translations by key and creates three separate workflow
            /// contexts, one per argument that needs one.
            /// </summary>
            protected override void FillView(PresenterBaseClass view, TrackedPointListBoxAbstract.ViewModel item, bool isSelected)
            {
                WayPointListAdapter.StaticFillView(view, item, isSelected, EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.NumberAbr", this.Engine.CreateWorkflowContext()),
                    EmbeddedLocalization.GetTranslation("Dispatch.Tracking.Attributes.OptionnalPoint", this.Engine.CreateWorkflowContext()),
                    this.Engine.CreateWorkflowContext()); 
            }
        }
        #endregion
    }
}
