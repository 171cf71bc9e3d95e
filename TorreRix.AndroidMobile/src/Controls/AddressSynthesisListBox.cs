/*
 * Shows one address-synthesis view model in an Android ListView inside a DispatchLinearLayout
 * parent. Attach makes three steps in order: it creates the ListView on the UI thread, binds an
 * adapter through UpdateAndRefresh, and then applies layouts and adds the ListView to the parent.
 * It returns the first failed response. UpdateAndRefresh wraps the model from GetViewToDisplay in
 * a one-item list. The nested adapter inflates the AddressSynthesis layout for that item and fills
 * its header text and inner address list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls.DispatchMobile;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;
using static TorreRix.Engine.Controls.DispatchMobile.AddressSynthesisListBoxAbstract;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("AddressSynthesisListBox", Namespace = "", IsNullable = false)]
    public class AddressSynthesisListBox : AddressSynthesisListBoxAbstract
    {
        /// <summary>
        /// Created in Attach, passed by reference to DisposeControl in Dettach, and exposed through
        /// RootControl.
        /// </summary>
        [XmlIgnore]
        private ListView control;

        #region AddressSynthesisListBox
        /// <summary>
        /// Attach when implemented
        /// </summary>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // Any parent other than a DispatchLinearLayout, including null, throws rather than
            // returning a failed response.
            var parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parentView == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            // The ListView is created alone first, so that UpdateAndRefresh, which runs next,
            // finds it non-null and binds the adapter before the view is added to the parent.
            var response = AndroidContext.Instance.RunOnUiThread(() =>
                                                                 {
                                                                     control = new ListView(parentView.Context) { ChoiceMode = ChoiceMode.None };
                                                                 });
            if (!response.Succeeded)
            {
                return response;
            }
            // The reload response from UpdateAndRefresh has Succeeded true, so Attach carries on
            // and still adds the view.
            var response2 = UpdateAndRefresh(parameters);
            if (!response2.Succeeded)
            {
                return response2;
            }
            // Layouts and AddView run in a second UI-thread call, after the adapter is bound.
            var response13 = AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.SetLayouts(parameters.ParentWorkflowControl);
                parentView.AddView(control);
            });
            if (!response13.Succeeded)
            {
                return response13;
            }
            return new WorkflowResponse(true);
        }
        #endregion

        #region IFlowControl<WorkflowContext> members
        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
                        {
                            DisposeControl(ref control);
                        }).EnsureSuccess(dettachParameters);
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            // Starts as success; the UI-thread block may replace it.
            IWorkflowResponse response = new WorkflowResponse(true);
            var response5 = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // A hidden control is not rebound, and success is returned.
                if (!ControlVisible)
                {
                    return;
                }
                // With no ListView to bind, the engine is asked to stop the user interface and
                // reload the current form; this still counts as success.
                if (control == null)
                {
                    response = new WorkflowResponse
                    {
                        StopUserInterface = true,
                        ReloadCurrentForm = true,
                        Succeeded = true,
                    };
                    return;
                }
                // Each refresh builds a new adapter over a one-element list holding the current
                // view model.
                control.Adapter = new AddressSynthesisAdapter(control, new List<ViewModel>() { GetViewToDisplay() }, parameters.Engine);
            });
            // A failed UI-thread call overrides any response set inside the block.
            if (!response5.Succeeded)
            {
                response = response5;
            }
            return response;
        }
        #endregion

        #region public methods
        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return control;
            }
        }
        #endregion

        /// <summary>
        /// Adapter that gives every item the same AddressSynthesis row layout and fills it from an
        /// AddressGlobalSynthesisViewModel.
        /// </summary>
        public class AddressSynthesisAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass>
        {
            public AddressSynthesisAdapter(ListView listView, IList<ViewModel> items, WorkflowEngine engine) : base(listView, items, engine)
            {
            }

            /// <summary>
            /// Constructor the Android runtime needs to wrap an existing Java object.
            /// </summary>
            public AddressSynthesisAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Every row inflates the same layout resource; the view model argument is ignored.
            /// </summary>
            protected override PresenterBaseClass CreateEmptyView(Android.Content.Context context, ViewModel unused, ViewGroup parent)
            {
                return new PresenterBaseClass(context, parent, Resource.Layout.AddressSynthesis);
            }

            protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }
                if (view == null)
                {
                    throw new ArgumentNullException("view");
                }
                // Nine is converted with PixelToSp and truncated to an integer, then used as the
                // header's text size.
                var smallTextSize = (Int32)MathAndUnitTools.PixelToSp(9);

                // Setup name label
                var txtHeader = view.GetViewById<TextView>(Resource.Id.txtHeaderAddressGlobalSynthesis);
                // A missing header view is reported as an ArgumentNullException named "view".
                if (txtHeader == null)
                {
                    throw new ArgumentNullException("view");
                }
                // The item is cast to AddressGlobalSynthesisViewModel, so any other ViewModel
                // subtype throws InvalidCastException here.
                txtHeader.SetTextAndVisibility(((AddressGlobalSynthesisViewModel)item).Header);
                txtHeader.TextSize = smallTextSize;
                var lvAddresses = view.GetViewById<ListView>(Resource.Id.lvAdressesSynthesis);
                // The inner address list is optional; when it is present, each fill gives it a new
                // adapter over the item's Addresses.
                if (lvAddresses != null)
                {
                    var adapter = new Adapters.AddressSynthesisListViewAdapter(view.Context, ((AddressGlobalSynthesisViewModel)item).Addresses);
                    lvAddresses.Adapter = adapter;
                }
            }
        }
    }
}
