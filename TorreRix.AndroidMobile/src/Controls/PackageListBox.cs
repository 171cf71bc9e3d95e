/*
 * Shows a list of package view models in an Android ListView where one row at a time can be
 * selected, and runs the configured click action when a row is tapped. Attach first creates the
 * ListView on the UI thread. It then calls UpdateAndRefresh, which fetches the list and installs a
 * PackagingAdapter. Only after that does it set layouts and the click handler and add the view to
 * the parent. Each stage returns the first failed response, so later stages are skipped. The
 * control field is shared by every method, and GetSelectedItem and SetActiveState use it without a
 * null check, so they rely on Attach having created it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Schemas;
using Android.OS;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Manage a packaging list
    /// using "ListView"
    /// </summary>
    [XmlRoot("PackageListBox", Namespace = "", IsNullable = false)]
    public class PackageListBox : PackageListBoxAbstract
    {
        /// <summary>
        /// List view widget
        /// </summary>
        [XmlIgnore]
        private ListView control = null;

        /// <summary>
        /// Root control
        /// </summary>
        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                // Null until the UI-thread lambda in Attach assigns a new ListView.
                return this.control;
            }
        }

        /// <summary>
        /// Attach control
        /// </summary>
        /// <param name="parameters">Need a DispatchLinearLayout</param>
        /// <returns></returns>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // Parent Type is declared in MasterPage xml
            object parent = parameters.ParentSystemDependentControl;

            // Parent is not ScrollVew for control smalls too
            DispatchLinearLayout parentView = parent as DispatchLinearLayout;
            // A parent of any other type, or a null parent, throws instead of returning a failed
            // response, because the ListView can only be added through this layout's AddView.
            if (parentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            IWorkflowResponse uiRun = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // Create Control
                    this.control = new ListView(parentView.Context);
                    // Single choice mode lets the ListView keep one row checked, which the adapter
                    // receives as the isSelected flag when it fills a row.
                    this.control.ChoiceMode = ChoiceMode.Single;

                    // Custom diviser for package list
                    this.control.Divider = new ColorDrawable(Color.DarkGray);
                    // A height of 1 pixel gives a thin dark gray line between package rows.
                    this.control.DividerHeight = 1;

                    return;
                },
                false);

            // If the UI-thread run failed, the ListView may not exist, so returning here keeps
            // UpdateAndRefresh and AddView from running.
            if (!uiRun.Succeeded)
            {
                // Something bad happened.
                return uiRun;
            }

            // The list is loaded and the adapter set before the ListView joins the parent. If
            // ControlVisible is false, this still succeeds but no adapter is set.
            IWorkflowResponse updateAndRefreshResponse = this.UpdateAndRefresh(parameters);

            // Something bad happened
            if (!updateAndRefreshResponse.Succeeded)
            {
                return updateAndRefreshResponse;
            }

            // Add control to parentView
            // Attribute Id is Required
            IWorkflowResponse responseAdd = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // Set layouts and Click
                    this.SetLayouts(parameters.ParentWorkflowControl);
                    // Each Attach creates a new ListView, so this subscribes ItemClick once on
                    // that instance.
                    this.SetClick();

                    // This must run on the UI thread, like the creation step, because it changes
                    // the live view hierarchy.
                    parentView.AddView(this.control);
                    return;
                },
                false);

            if (!responseAdd.Succeeded)
            {
                // Treatment was not done
                return responseAdd;
            }

            // A new success response is returned; the earlier responses are only used for their
            // failure paths.
            return new WorkflowResponse(FlowBoolean.True);
        }

        /// <summary>
        /// Clean and free ressources after use
        /// </summary>
        /// <param name="dettachParameters">dettach parameters</param>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            // Disposal is marshalled to the UI thread, and EnsureSuccess receives the detach
            // parameters for the result of that run.
            AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        // Dispose
                        DisposeControl<ListView>(ref this.control);

                        return;
                    },
                    false)
                .EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// Return selected item
        /// </summary>
        /// <returns>Selected item or null</returns>
        protected override PackageListBoxAbstract.ViewModel GetSelectedItem()
        {
            // Assigned inside the lambda and read only after RunOnUiThread and EnsureSuccess have
            // returned.
            PackageListBoxAbstract.ViewModel toReturn = null;

            AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        PackageListBox.PackagingAdapter adapter = this.control.Adapter as PackageListBox.PackagingAdapter;
                        // No PackagingAdapter is present if UpdateAndRefresh skipped a hidden
                        // control. In that case this throws rather than reporting no selection.
                        if (adapter == null)
                        {
                            throw new InvalidOperationException("this.control.Adapter as PackagingAdapter is null");
                        }

                        toReturn = adapter.GetSelectedItem();
                    },
                    false)
                .EnsureSuccess();

            return toReturn;
        }

        /// <summary>
        /// Define what happens when element is selected
        /// </summary>
        private void SetClick()
        {
            // With a null or empty ActionClick, no handler is attached, so tapping a row does
            // nothing beyond the ListView's own choice handling.
            if (String.IsNullOrEmpty(this.ActionClick))
            {
                return;
            }

            this.control.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e)
            {
                // DoClick runs through MiscTools.RunTask, labelled "Item clic", rather than
                // directly inside the ItemClick event handler.
                MiscTools.RunTask(() => { this.DoClick(); }, "Item clic");
            };
        }

        /// <summary>
        /// Update and refresh control
        /// </summary>
        /// <param name="parameters">update refresh parameters</param>
        /// <returns></returns>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            // Starts as success; only the failure branches, the missing-control branch or a failed
            // UI run replace it.
            IWorkflowResponse toReturn = new WorkflowResponse(FlowBoolean.True);

            IWorkflowResponse uiRun = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // A hidden control returns success without fetching the list, and any previous
                    // adapter is left in place.
                    if (!this.ControlVisible)
                    {
                        return;
                    }

                    IWorkflowResponse<List<ViewModel>> viewModelWRP = this.GetListToDisplay(parameters);
                    // The failed fetch response is returned as is, and the current adapter stays
                    // unchanged.
                    if (!viewModelWRP.Succeeded)
                    {
                        toReturn = viewModelWRP;
                        return;
                    }

                    // Check control
                    if (this.control == null)
                    {
                        // Reload form
                        toReturn = new WorkflowResponse { StopUserInterface = FlowBoolean.True, ReloadCurrentForm = FlowBoolean.True, Succeeded = FlowBoolean.True };
                        // The fetched list is discarded when there is no ListView. The response
                        // asks the workflow to stop the UI and reload the current form, and it
                        // still counts as succeeded.
                        return;
                    }

                    // A new adapter is built on every refresh and replaces the previous one.
                    IListAdapter adapter = new PackagingAdapter(this.control, viewModelWRP.Data, parameters.Engine);
                    this.control.Adapter = adapter;
                    return;
                },
                false);

            // A failure of the UI-thread run itself takes precedence over any value the lambda
            // assigned.
            if (!uiRun.Succeeded)
            {
                toReturn = uiRun;
            }

            return toReturn;
        }

        /// <summary>
        /// Set active state
        /// </summary>
        /// <param name="isEnabled">True to enable</param>
        protected override void SetActiveState(bool isEnabled, Engine.WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        // Requires the ListView created by Attach; before Attach this dereferences
                        // null.
                        this.control.Enabled = isEnabled;
                    },
                    false)
                .EnsureSuccess(workflowContext);
        }

        /// <summary>
        /// To access to list adapter
        /// </summary>
        public class PackagingAdapter : ListAdapterBaseClass<PackageListBoxAbstract.ViewModel, PackageListBox.PackagingAdapter.PackagingPresenter>
        {
            /// <summary>
            /// Takes the ListView, the rows and the engine, and passes them all to
            /// ListAdapterBaseClass.
            /// </summary>
            public PackagingAdapter(ListView listView, IList<PackageListBoxAbstract.ViewModel> items, WorkflowEngine engine)
                : base(listView, items, engine)
            {
            }

            /// <summary>
            /// Constructor form used by the Xamarin Android runtime when it wraps an existing Java
            /// object.
            /// </summary>
            public PackagingAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            protected override PackagingPresenter CreateEmptyView(Context context, PackageListBoxAbstract.ViewModel item, Android.Views.ViewGroup parent)
            {
                // The item is not used; every row gets the same presenter, which inflates
                // package_item.
                return new PackagingAdapter.PackagingPresenter(context, parent);
            }

            protected override void FillView(PackagingPresenter view, PackageListBoxAbstract.ViewModel item, bool isSelected)
            {
                // TransportHeader
                TextView textViewHeaderView = view.GetControl<TextView>(Resource.Id.package_header_transport_header);
                // Throws if the inflated layout has no package_header_transport_header view.
                if(textViewHeaderView == null)
                {
                    throw new InvalidOperationException("Packaging : control PackaginglHeaderTextView  is null");
                }
                // Each item must be a PackageViewModel; any other ViewModel subtype throws
                // InvalidCastException here.
                textViewHeaderView.SetTextAndVisibility(((PackageViewModel)item).TransportHeader);
                // The value 9 goes through PixelToSp and is truncated to an int before being used
                // as the text size.
                textViewHeaderView.TextSize = (int)MathAndUnitTools.PixelToSp((FlowNumeric)9);

                // Details
                TextView textViewDetailsView = view.GetControl<TextView>(Resource.Id.package_header_details);
                if (textViewDetailsView == null)
                {
                    throw new InvalidOperationException("Packaging : control PackaginglHeaderTextView  is null");
                }
                textViewDetailsView.SetTextAndVisibility(((PackageViewModel)item).Details);
                textViewDetailsView.TextSize = (int)MathAndUnitTools.PixelToSp((FlowNumeric)9);

                // Build gradient for item selection
                if ((int)Build.VERSION.SdkInt >= 19)
                {
                    // Applied only on API level 19 and above; older devices keep the row's default
                    // background. Selected rows shade from Azure to LightSkyBlue, and other rows
                    // shade from White to WhiteSmoke.
                    int[] colors = isSelected
                    ? new int[] { Color.Azure, Color.LightSkyBlue }
                    : new int[] { Color.White, Color.WhiteSmoke };

                    GradientDrawable gradient = new GradientDrawable(GradientDrawable.Orientation.TopBottom, colors);

                    // Default background
                    view.Background = gradient;
                }
            }

            /// <summary>
            /// Inflated view handling
            /// </summary>
            public class PackagingPresenter : PresenterBaseClass
            {
                public PackagingPresenter(Context context, Android.Views.ViewGroup parent)
                    : base(context, parent)
                {
                    // The layout is inflated in the constructor, so the GetControl lookups in
                    // FillView can find their ids.
                    this.Inflate(Resource.Layout.package_item);
                }
            }
        }
    }
}
