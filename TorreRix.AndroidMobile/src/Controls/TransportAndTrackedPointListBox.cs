/*
 * Shows a single-choice Android ListView that mixes transport orders and tracked points, gives
 * each kind its own row layout, and passes item clicks to the engine base class. Attach creates
 * the ListView on the UI thread and fills it through UpdateAndRefresh. It then applies layouts,
 * hooks the click handler and adds the view to the parent, and a failed step returns its response
 * at once. Each refresh replaces the adapter with a new MissionAndWayPointListAdapter, and
 * GetSelectedObject reads the selection back from that adapter. The nested adapter passes row
 * filling to the transport and tracked-point list adapters, and a reused row whose kind differs
 * from the item is re-inflated.
 */
namespace TorreRix.AndroidMobile.Controls
{
    #region Using Directives

    using Android.Views;
    using Android.Widget;
    using TorreRix.AndroidMobile.Layout;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using TorreRix.Engine.Controls;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.ViewModels;
    using System;
    using TorreRix.Engine.ViewModels.DispatchMobile;
    using static TorreRix.Engine.Controls.DispatchMobile.TransportListBoxAbstract;
    using System.Collections.Generic;
    using TorreRix.Engine.Controls.DispatchMobile;

    #endregion Using Directives

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "TransportAndTrackedPointListBox", Namespace = "", IsNullable = false)]
    public class TransportAndTrackedPointListBox : TorreRix.Engine.Controls.DispatchMobile.TransportAndTrackedPointListBoxAbstract
    {
        #region Private Members

        /// <summary>
        /// Kept from Attach so the later UI-thread step can still add the list to this parent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        private DispatchLinearLayout controlParentView;

        /// <summary>
        /// Null until CreateControl runs; UpdateAndRefresh and GetSelectedObject both check for
        /// that case.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        private ListView control;

        #endregion Private Members

        #region Public Properties

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public override object RootControl
        {
            get
            {
                return this.control;
            }
        }

        #endregion Public Properties

        #region Methods

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            this.controlParentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;

            if (this.controlParentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            // The ListView has to exist before UpdateAndRefresh runs, because without it that
            // method asks for a form reload and sets no adapter.
            var setControlsResult = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.CreateControl(this.controlParentView.Context);
            });

            if (!setControlsResult.Succeeded)
            {
                return setControlsResult;
            }

            // This call sits outside any UI-thread lambda because UpdateAndRefresh makes its own
            // RunOnUiThread call.
            var updateResult = this.UpdateAndRefresh(parameters);

            if (!updateResult.Succeeded)
            {
                return updateResult;
            }

            var addToViewResult = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Layouts, the click handler and insertion into the parent come after the adapter
                // is set, all in one UI-thread call.
                this.SetLayouts(parameters.ParentWorkflowControl);
                this.SetClick();
                this.controlParentView.AddView(this.control);
            });

            if (!addToViewResult.Succeeded)
            {
                return addToViewResult;
            }

            return new TorreRix.Engine.WorkflowResponse(true);
        }

        private void CreateControl(Android.Content.Context context)
        {
            // Single choice mode lets only one row be checked at a time.
            this.control = new ListView(context) { ChoiceMode = ChoiceMode.Single };
        }

        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The field is passed by reference, so DisposeControl can change the field itself.
                FlowControl.DisposeControl(ref control);
            }).EnsureSuccess(dettachParameters);
        }

        private void SetClick()
        {
            // When neither click action is set, no handler is attached and clicking a row does
            // nothing.
            if (string.IsNullOrEmpty(this.ActionClickOrdre) && string.IsNullOrEmpty(this.ActionClickPassage))
            {
                return;
            }

            this.control.ItemClick += (sender, e) =>
            {
                // DoClick runs through MiscTools.RunTask rather than in the event handler; the
                // flag tells whether the selected item is an order, and a null selection gives
                // false.
                MiscTools.RunTask(() => this.DoClick(this.GetSelectedObject() is TransportListBoxAbstract.ViewModel), "Item clic");
            };
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            // Starts as success, so a hidden control returns success and leaves the adapter
            // untouched.
            IWorkflowResponse toReturn = new WorkflowResponse(true);
            var runResult = AndroidContext.Instance.RunOnUiThread(() =>
             {
                 if (!this.ControlVisible)
                 {
                     return;
                 }

                 var vms = this.GetListToDisplay(parameters);

                 if (!vms.Succeeded)
                 {
                     toReturn = vms;
                     return;
                 }
                 // With no ListView yet, the response asks the engine to stop the interface and
                 // reload the current form, and it is still marked as succeeded.
                 if (this.control == null)
                 {
                     toReturn = new WorkflowResponse()
                     {
                         StopUserInterface = true,
                         ReloadCurrentForm = true,
                         Succeeded = true
                     };
                     return;
                 }
                 // A new adapter is built from the fetched data on each refresh and replaces the
                 // previous one.
                 this.control.Adapter = new MissionAndWayPointListAdapter(this.control, vms.Data, parameters.Engine);
             });

            // A failed UI-thread run overrides whatever response the lambda set.
            if (!runResult.Succeeded)
            {
                toReturn = runResult;
            }
            return toReturn;
        }

        protected override WayPointAndMissionViewModel GetSelectedObject()
        {
            // Before CreateControl runs there is no list, so nothing can be selected.
            if (this.control == null)
            {
                return null;
            }
            WayPointAndMissionViewModel toReturn = null;
            AndroidContext.Instance
                 .RunOnUiThread(() =>
                 {
                     // There is no adapter until a visible UpdateAndRefresh sets one; that case
                     // throws inside the UI-thread lambda, and the outcome goes to EnsureSuccess
                     // with a null context.
                     if (!(this.control.Adapter is MissionAndWayPointListAdapter
                         outputQueueAdapter))
                     {
                         throw new InvalidOperationException("this.control.Adapter as MissionAndWayPointListAdapter is null");
                     }

                     toReturn = outputQueueAdapter.GetSelectedItem();
                 })
                 .EnsureSuccess(null);
            return toReturn;
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => this.control.Enabled = isEnabled).EnsureSuccess(workflowContext);
        }

        #endregion Methods

        #region classes

        /// <summary>
        /// Adapter for a list whose items are either transport orders or tracked points; each row's
        /// presenter uses the layout that matches its item's kind.
        /// </summary>
        public class MissionAndWayPointListAdapter : ListAdapterBaseClass<WayPointAndMissionViewModel, MissionAndWayPointListAdapter.MissionAndWayPointPresenter>
        {
            #region Constructors

            public MissionAndWayPointListAdapter(ListView listView, List<WayPointAndMissionViewModel> items, WorkflowEngine workflowEngine)
                : base(listView, items, workflowEngine)
            {
            }

            /// <summary>
            /// The constructor the Xamarin.Android runtime calls when it wraps an existing Java
            /// object handle.
            /// </summary>
            public MissionAndWayPointListAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            #endregion Constructors

            #region ListAdapter<WayPointAndMissionViewModel, MissionAndWayPointPresenter> members

            /// <summary>
            /// A new row gets the order layout if the item it is created for is an order, and the
            /// point layout otherwise.
            /// </summary>
            protected override MissionAndWayPointPresenter CreateEmptyView(Android.Content.Context context, WayPointAndMissionViewModel vm, ViewGroup parent)
            {
                return new MissionAndWayPointPresenter(context, parent, vm is TransportListBoxAbstract.ViewModel);
            }

            protected override void FillView(MissionAndWayPointPresenter view, WayPointAndMissionViewModel item, bool isSelected)
            {
                // Rows are reused for other items, so a row inflated for the other kind is
                // re-inflated before it is filled.
                var isOrder = item is TransportListBoxAbstract.ViewModel;

                if (view.IsOrder != isOrder)
                {
                    view.Inflate(isOrder);
                }

                if (isOrder)
                {
                    // Orders are filled by the transport list adapter's static code, so order rows
                    // look the same in both lists.
                    TransportListBox.MissionListAdapter.StaticFillView(view, (TransportListBoxAbstract.ViewModel)item, isSelected, this.Engine.CreateWorkflowContext());
                    return;
                }

                // Points use the tracked-point adapter's static code, with the translated number
                // abbreviation and optional-point label passed in as text.
                TrackedPointListBox.WayPointListAdapter.StaticFillView(view, item as TrackedPointListBoxAbstract.ViewModel, isSelected, EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.NumberAbr", this.Engine.CreateWorkflowContext()), EmbeddedLocalization.GetTranslation("Dispatch.Tracking.Attributes.OptionnalPoint", this.Engine.CreateWorkflowContext()), this.Engine.CreateWorkflowContext());
            }

            #endregion ListAdapter<WayPointAndMissionViewModel, MissionAndWayPointPresenter> members

            #region classes

            /// <summary>
            /// Row holder that records which of the two line layouts it currently holds.
            /// </summary>
            public class MissionAndWayPointPresenter : PresenterBaseClass
            {
                #region properties

                /// <summary>
                /// IsOrder
                /// </summary>
                public bool IsOrder { get; private set; }

                #endregion properties

                #region Constructeur

                public MissionAndWayPointPresenter(Android.Content.Context context, ViewGroup parent, bool isOrder)
                    : base(context, parent)
                {
                    this.Inflate(isOrder);
                }

                #endregion Constructeur

                #region methods

                /// <summary>
                /// IsOrder is set together with the layout choice, so FillView can compare it with
                /// the kind of the next item.
                /// </summary>
                public void Inflate(bool isOrder)
                {
                    this.IsOrder = isOrder;
                    base.Inflate(isOrder ? Resource.Layout.TransportAndTrackedListLineOrder : Resource.Layout.TransportAndTrackedListLinePoint);
                }

                #endregion methods
            }

            #endregion classes
        }

        #endregion classes
    }
}
