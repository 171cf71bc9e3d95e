/*
 * Shows a list of address items in a single-choice Android ListView and lets the workflow read the
 * selected item, enable or disable the list, and react to item clicks. Every touch of the ListView
 * goes through AndroidContext.Instance.RunOnUiThread, and each result is checked with Succeeded or
 * EnsureSuccess. Attach creates the list, fills it through UpdateAndRefresh, then sets layouts,
 * wires the click handler and adds it to the parent, returning the first failed response. The
 * shared `control` field is created in Attach, read by the selection, refresh and enable paths,
 * and handed to DisposeControl on detach. The nested adapter builds each row from the
 * AddressListItem layout and writes a header and two detail lines.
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
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("AddressListBox", Namespace = "", IsNullable = false)]
    public class AddressListBox : AddressListBoxAbstract
    {
        #region member variables

        /// <summary>
        /// Divider thickness between rows, in pixels as Android's ListView.DividerHeight expects;
        /// applied when Attach builds the list.
        /// </summary>
        private const int DividerHeight = 1;

        /// <summary>
        /// The ListView this control owns; it is null until Attach stores it, and Dettach passes it
        /// by reference to DisposeControl.
        /// </summary>
        [XmlIgnore]
        private ListView control;

        #endregion

        #region inherited Properties

        [XmlIgnore]
        public override object RootControl => control;

        #endregion

        #region inherited methods

        /// <summary>
        /// Disposal of the ListView is queued on the UI thread, and the outcome is checked against
        /// the detach parameters.
        /// </summary>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance
                          .RunOnUiThread(() => DisposeControl(ref control),
                                         false)
                          .EnsureSuccess(dettachParameters);
        }

        protected override ViewModel GetSelectedItem()
        {
            // Captured by the lambda below, assigned inside the UI-thread action and returned once
            // RunOnUiThread and EnsureSuccess return.
            ViewModel toReturn = null;
            AndroidContext.Instance
                          .RunOnUiThread(() =>
                                         {
                                             // The adapter only exists after UpdateAndRefresh ran
                                             // while the control was visible; a list refreshed
                                             // while hidden has no adapter, so this check throws.
                                             var adapter = control.Adapter as AddressListAdapter;
                                             if (adapter == null)
                                             {
                                                 throw new InvalidOperationException("this.control.Adapter as AddressListAdapter is null");
                                             }

                                             toReturn = adapter.GetSelectedItem();
                                         },
                                         false)
                          .EnsureSuccess();
            return toReturn;
        }

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // The parent must be a DispatchLinearLayout because its Context builds the ListView
            // and the finished list is added to it with AddView.
            var parent = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parent == null)
            {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var attachControlResponse = AndroidContext.Instance.RunOnUiThread(() =>
                                                                              {
                                                                                  // Single choice mode lets at most one row be checked
                                                                                  // at a time.
                                                                                  var listView = new ListView(parent.Context)
                                                                                                 {
                                                                                                     ChoiceMode = ChoiceMode.Single,
                                                                                                     Divider = new ColorDrawable(Color.DarkGray),
                                                                                                     DividerHeight = DividerHeight
                                                                                                 };
                                                                                  // Stored before UpdateAndRefresh runs, so that its
                                                                                  // null check on `control` finds the new list instead
                                                                                  // of asking for a form reload.
                                                                                  control = listView;
                                                                              },
                                                                              false);
            if (!attachControlResponse.Succeeded)
            {
                return attachControlResponse;
            }

            // Called outside any UI-thread action because UpdateAndRefresh does its own
            // RunOnUiThread; the attach parameters serve as its update parameters.
            var updateResponse = UpdateAndRefresh(parameters);
            if (!updateResponse.Succeeded)
            {
                return updateResponse;
            }

            var createAndroidControlResponse = AndroidContext.Instance
                                                             .RunOnUiThread(() =>
                                                                            {
                                                                                // Layouts and the click handler are set before
                                                                                // AddView, so the list joins the parent already
                                                                                // configured.
                                                                                this.SetLayouts(parameters.ParentWorkflowControl);
                                                                                SetClick();
                                                                                parent.AddView(control);
                                                                            },
                                                                            false);
            if (!createAndroidControlResponse.Succeeded)
            {
                return createAndroidControlResponse;
            }

            // Reached only when creation, refresh and final setup all succeeded.
            return new WorkflowResponse(true);
        }

        #endregion

        private void SetClick()
        {
            // Without an OnClick setting no handler is attached, though rows can still be
            // selected.
            if (string.IsNullOrEmpty(OnClick))
            {
                return;
            }

            control.ItemClick += (sender, e) =>
                                 {
                                     // DoClick runs through MiscTools.RunTask rather than directly
                                     // inside the click event.
                                     MiscTools.RunTask(() => DoClick(), "Item clic");
                                 };
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            IWorkflowResponse toReturn = new WorkflowResponse(true);
            var response = AndroidContext.Instance
                                         .RunOnUiThread(() =>
                                                        {
                                                            // A hidden control returns the default success
                                                            // response and leaves the adapter unchanged.
                                                            if (!ControlVisible)
                                                            {
                                                                return;
                                                            }
                                                            // With no list yet, the refresh still counts as
                                                            // succeeded but asks the workflow to stop the user
                                                            // interface and reload the current form.
                                                            if (control == null)
                                                            {
                                                                toReturn = new WorkflowResponse
                                                                           {
                                                                               StopUserInterface = true,
                                                                               ReloadCurrentForm = true,
                                                                               Succeeded = true
                                                                           };
                                                                return;
                                                            }
                                                            // Each refresh builds a new adapter from
                                                            // GetListToDisplay instead of changing the old one's
                                                            // items.
                                                            control.Adapter = new AddressListAdapter(control, GetListToDisplay(parameters), parameters.Engine);
                                                        },
                                                        false);

            // A failure of the UI-thread call itself replaces whatever response the action set.
            if (!response.Succeeded)
            {
                toReturn = response;
            }
            return toReturn;
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance
                          .RunOnUiThread(() =>
                                         {
                                             // Enabled is changed on the UI thread; the result is
                                             // checked against the workflow context.
                                             control.Enabled = isEnabled;
                                         },
                                         false)
                          .EnsureSuccess(workflowContext);
        }

        /// <summary>
        /// Binds each ViewModel to a PresenterBaseClass row view for the ListView.
        /// </summary>
        public class AddressListAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass>
        {
            /// <summary>
            /// Constructor used when the Android runtime wraps an existing Java object.
            /// </summary>
            public AddressListAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            public AddressListAdapter(ListView listView, System.Collections.Generic.IList<ViewModel> items, WorkflowEngine engine)
                : base(listView, items, engine)
            {
            }

            protected override PresenterBaseClass CreateEmptyView(Context context, ViewModel unused, ViewGroup parent)
            {
                // Every row uses the same AddressListItem layout, whatever item it will show.
                return new PresenterBaseClass(context, parent, Resource.Layout.AddressListItem);
            }

            public static void StaticFillView(PresenterBaseClass view, ViewModel item, bool isSelected)
            {
                // Both arguments are checked before any view lookup, so a null item or view fails
                // with a named argument.
                if (item == null)
                {
                    throw new ArgumentNullException("item", "AddressListBox : ViewModel is null");
                }
                if (view == null)
                {
                    throw new ArgumentNullException("view", "AddressListBox : View is null");
                }
                var headerView = view.GetControl<TextView>(Resource.Id.tvHeader);
                // The header is written whether or not it has text, so that an empty header also
                // updates the text and visibility a recycled row left behind.
                headerView.SetTextAndVisibility(item.Header);
                // The two detail lines follow the same rule as the header, so stale text from a
                // reused row is replaced.
                view.GetControl<TextView>(Resource.Id.tvDetail1).SetTextAndVisibility(item.DetailsLine1);
                view.GetControl<TextView>(Resource.Id.tvDetail2).SetTextAndVisibility(item.DetailsLine2);
            }

            protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected)
            {
                // The instance path shares the static fill logic.
                StaticFillView(view, item, isSelected);
            }
        }
    }
}
