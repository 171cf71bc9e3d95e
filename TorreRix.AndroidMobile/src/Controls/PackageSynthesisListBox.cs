/*
 * Shows one package synthesis entry in an Android ListView that has no row selection and no click
 * handling. Attach creates the ListView on the UI thread, calls UpdateAndRefresh, then sets
 * layouts and adds the view to the parent, returning the first failed response. UpdateAndRefresh
 * wraps the single view model from GetViewToDisplay in a one-element list and installs a
 * PackageSynthesisAdapter. That adapter's FillView sets three header texts and fills two nested
 * ListViews: per-type details and global alert lines. It hides header parts and clears the alert
 * list when their data is empty. The control field is created in Attach and disposed in Dettach.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Android.Content;
using Android.Graphics;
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
using TorreRix.AndroidMobile.Adapters;
using TorreRix.Schemas;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Manage a packageSynthesis list
    /// using "ListView"
    /// </summary>
    [XmlRoot("PackageSynthesisListBox", Namespace = "", IsNullable = false)]
    public class PackageSynthesisListBox : PackageSynthesisListBoxAbstract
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
                // Null until Attach creates the ListView.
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
            // Only a DispatchLinearLayout parent is accepted; anything else throws before any view
            // is created.
            if (parentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            IWorkflowResponse uiRun = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // Create Control
                    this.control = new ListView(parentView.Context);
                    // ChoiceMode.None means no row is ever checked, and this class has no
                    // selected-item getter.
                    this.control.ChoiceMode = ChoiceMode.None;

                    return;
                },
                false);

            // Stops before refresh if the ListView could not be created on the UI thread.
            if (!uiRun.Succeeded)
            {
                // Something bad happened.
                return uiRun;
            }

            // The adapter is installed before the view is added; a hidden control still succeeds
            // here but gets no adapter.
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
                    // Unlike PackageListBox, no click handler is attached here, only layouts.
                    this.SetLayouts(parameters.ParentWorkflowControl);

                    parentView.AddView(this.control);
                    return;
                },
                false);

            if (!responseAdd.Succeeded)
            {
                // Treatment was not done
                return responseAdd;
            }

            // Reached only when creation, refresh and adding to the parent all succeeded.
            return new WorkflowResponse(FlowBoolean.True);
        }

        /// <summary>
        /// Clean and free ressources after use
        /// </summary>
        /// <param name="dettachParameters">dettach parameters</param>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            // Disposal runs on the UI thread, and its result goes through EnsureSuccess with the
            // detach parameters.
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
        /// Update and refresh control
        /// </summary>
        /// <param name="parameters">update refresh parameters</param>
        /// <returns></returns>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            // Default success; replaced only by the missing-control response or by a failed UI
            // run.
            IWorkflowResponse toReturn = new WorkflowResponse(FlowBoolean.True);

            IWorkflowResponse uiRun = AndroidContext.Instance.RunOnUiThread(() =>
                {
                    // A hidden control returns success and leaves any previous adapter untouched.
                    if (!this.ControlVisible)
                    {
                        return;
                    }

                    // Check control
                    if (this.control == null)
                    {
                        // Reload form
                        toReturn = new WorkflowResponse { StopUserInterface = FlowBoolean.True, ReloadCurrentForm = FlowBoolean.True, Succeeded = FlowBoolean.True };
                        // Without a ListView, the response asks the workflow to stop the UI and
                        // reload the current form, and it is still marked succeeded.
                        return;
                    }

                    // The list always holds exactly one element. GetViewToDisplay's result is not
                    // checked, so a null result reaches FillView, which throws
                    // ArgumentNullException.
                    List<ViewModel> items = new List<ViewModel> { this.GetViewToDisplay() };
                    IListAdapter adapter = new PackageSynthesisAdapter(this.control, items, parameters.Engine);
                    this.control.Adapter = adapter;
                    return;
                },
                false);

            // A failed UI run overrides whatever the lambda set.
            if (!uiRun.Succeeded)
            {
                toReturn = uiRun;
            }

            return toReturn;
        }

        /// <summary>
        /// Adapter that fills package_synthesis_item rows using the base presenter class directly,
        /// without a subclass.
        /// </summary>
        public class PackageSynthesisAdapter : ListAdapterBaseClass<PackageSynthesisListBoxAbstract.ViewModel, PresenterBaseClass>
        {
            public PackageSynthesisAdapter(ListView listView, IList<PackageSynthesisListBoxAbstract.ViewModel> items, WorkflowEngine engine)
                : base(listView, items, engine)
            {
            }

            public PackageSynthesisAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            protected override PresenterBaseClass CreateEmptyView(Context context, PackageSynthesisListBoxAbstract.ViewModel unused, Android.Views.ViewGroup parent)
            {
                // The layout id is given to the base presenter, and the item argument is ignored.
                return new PresenterBaseClass(context, parent, Resource.Layout.package_synthesis_item);
            }

            protected override void FillView(PresenterBaseClass view, PackageSynthesisListBoxAbstract.ViewModel item, bool isSelected)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item", "PackageSynthesis : ViewModel is null");
                }

                if (view == null)
                {
                    throw new ArgumentNullException("view", "PackageSynthesis : View is null");
                }

                // Computed once from 9 and truncated to an int, then shared by the three header
                // text views.
                int textSize = (int)MathAndUnitTools.PixelToSp((FlowNumeric)9);
                TextView headerTextView = view.GetViewById<TextView>(Resource.Id.package_synthesis_transport_header);
                if (headerTextView == null)
                {
                    throw new ArgumentNullException("packageSynthesisHeaderTextView", "PackageSynthesis : control PackageSynthesisHeaderTextView is null");
                }

                // The item must be a PackageTypeGlobalSynthesisViewModel; any other subtype throws
                // InvalidCastException.
                headerTextView.SetTextAndVisibility(((PackageTypeGlobalSynthesisViewModel)item).Header);
                headerTextView.TextSize = textSize;

                // Set package synthesis details
                ListView details = view.GetViewById<ListView>(Resource.Id.package_synthesis_listview);
                // The details list is optional: if the layout lacks it, this step is skipped
                // silently, unlike the headers, which throw.
                if (details != null)
                {
                    PackageSynthesisListViewAdapter adapter = new PackageSynthesisListViewAdapter(view.Context, ((PackageTypeGlobalSynthesisViewModel)item).PackageTypeSynthesis);
                    details.Adapter = adapter;
                    // Sizes the nested list from its children after its adapter is set.
                    details.SetHeightBasedOnChildren();
                }

                TextView globalHeaderTextView = view.GetViewById<TextView>(Resource.Id.package_synthesis_global_header);

                if (globalHeaderTextView == null)
                {
                    throw new ArgumentNullException("globalPackageSynthesisHeaderTextView", "PackageSynthesis : control PackageSynthesisGlobalHeaderTextView is null");
                }

                // A null or empty global header is hidden with Gone, so it takes no space in the
                // row.
                if (!String.IsNullOrEmpty(((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesisHeader))
                {
                    globalHeaderTextView.SetTextAndVisibility(((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesisHeader);
                    globalHeaderTextView.TextSize = textSize;
                }
                else
                {
                    globalHeaderTextView.Visibility = Android.Views.ViewStates.Gone;
                }

                TextView globalSubHeaderTextView = view.GetViewById<TextView>(Resource.Id.package_synthesis_global_subheader);

                if (globalSubHeaderTextView == null)
                {
                    throw new ArgumentNullException("globalPackageSynthesisSubHeaderTextView", "PackageSynthesis : control PackageSynthesisGlobalSubHeaderTextView is null");
                }

                if (!String.IsNullOrEmpty(((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesisSubHeader))
                {
                    globalSubHeaderTextView.SetTextAndVisibility(((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesisSubHeader);
                    globalSubHeaderTextView.TextSize = textSize;
                }
                else
                {
                    // An empty subheader also hides the alert icon. The icon is not null-checked,
                    // so the layout must contain package_synthesis_global_alert_icon.
                    ImageView icon = view.GetViewById<ImageView>(Resource.Id.package_synthesis_global_alert_icon);
                    icon.Visibility = Android.Views.ViewStates.Gone;
                    globalSubHeaderTextView.Visibility = Android.Views.ViewStates.Gone;
                }

                // Set package synthesis global
                if (((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesis != null && ((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesis.Count > 0)
                {
                    // Alerts are shown only when GlobalSynthesis has at least one entry, and only
                    // if the layout contains this list.
                    ListView globalDetails = view.GetViewById<ListView>(Resource.Id.package_synthesis_global_details);
                    if (globalDetails != null)
                    {
                        // The global synthesis strings are bound with Color.Red passed to the
                        // string adapter.
                        StringListViewAdapter adapter = new StringListViewAdapter(view.Context, ((PackageTypeGlobalSynthesisViewModel)item).GlobalSynthesis, Color.Red);
                        globalDetails.Adapter = adapter;
                        globalDetails.SetHeightBasedOnChildren();
                    }
                }
                else
                {
                    // With a null or empty GlobalSynthesis, the adapter is set to null, so no
                    // earlier alert list stays attached to this view.
                    ListView globalDetails = view.GetViewById<ListView>(Resource.Id.package_synthesis_global_details);
                    if (globalDetails != null)
                        globalDetails.Adapter = null;
                }
            }
        }
    }
}
