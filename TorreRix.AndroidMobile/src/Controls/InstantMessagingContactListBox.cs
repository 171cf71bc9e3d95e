namespace TorreRix.AndroidMobile.Controls
{
    using Android.Widget;
    using TorreRix.AndroidMobile.Layout;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using static TorreRix.Engine.Controls.FlowControl;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Tools;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Android.Views;

    /// <summary>
    /// Lists the user's conversations with contact name, photo and an unread notice; tapping an
    /// item runs the configured OnClick action.
    /// </summary>
    [XmlRoot("InstantMessagingContactListBox", Namespace = "", IsNullable = false)]
    public class InstantMessagingContactListBox : Engine.Controls.DispatchMobile.InstantMessagingContactListBoxAbstract
    {
        /// <summary>
        /// Height of the dark gray divider drawn between conversations.
        /// </summary>
        private const int DividerHeight = 1;

        #region Propriétés

        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return this.control;
            }
        }
        #endregion

        #region Champs non sérialisés

        /// <summary>
        /// User interface control.
        /// </summary>
        [XmlIgnore]
        private ListView control;

        #endregion

        #region override

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            object frameLayout = parameters.ParentSystemDependentControl;
            DispatchLinearLayout parentView = frameLayout as DispatchLinearLayout;

            if (parentView == null)
            {
                throw new System.InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var toReturn = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    // Single choice mode lets the list remember the tapped row, which
                    // GetSelectedConversation later reads through the adapter.
                    this.control = new ListView(parentView.Context)
                    {
                        ChoiceMode = Android.Widget.ChoiceMode.Single,
                        Divider = new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.DarkGray),
                        DividerHeight = DividerHeight
                    };
                },
                false);

            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            toReturn = this.UpdateAndRefresh(parameters);
            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            toReturn = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    this.SetLayouts(parameters.ParentWorkflowControl);
                    // The click handler is attached once, in Attach; UpdateAndRefresh only swaps
                    // adapters, so it does not add extra handlers.
                    this.SetClick();
                    parentView.AddView(this.control);
                },
                false);

            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Remove control from UI form.
        /// </summary>
        /// <param name="dettachParameters">Remove control parameters.</param>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    DisposeControl(ref this.control);
                },
                false).EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// Set a fixed onClick listener to identify the selected item
        /// onClick in the .xml file can override this fixed behavior
        /// </summary>
        private void SetClick()
        {
            // Without an OnClick action configured, tapping an item does nothing.
            if (string.IsNullOrEmpty(this.OnClick))
            {
                return;
            }

            this.control.ItemClick += (sender, e) =>
            {
                // The click action runs as a background task so workflow processing does not block
                // the UI thread that raised the event.
                MiscTools.RunTask(
                    () =>
                    {
                        this.DoClick();
                    },
                    "Item clic");
            };
        }

        /// <summary>
        /// Updates the control value and (optionnaly)refreshes the control display.
        /// </summary>
        /// <param name="parameters">Update control parameters.</param>
        /// <returns>Response of the call<see cref="IWorkflowResponse"/></returns>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            var toReturn = (IWorkflowResponse)new WorkflowResponse(true);
            var activateUserInterface = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    if (!this.ControlVisible)
                    {
                        return;
                    }

                    // A visible control with no view means it was detached; the engine is asked to
                    // stop the UI and reload the form.
                    if (this.control == null)
                    {
                        toReturn = new WorkflowResponse()
                        {
                            StopUserInterface = FlowBoolean.TrueValue,
                            ReloadCurrentForm = FlowBoolean.TrueValue,
                            Succeeded = FlowBoolean.TrueValue
                        };
                        return;
                    }

                    // A fresh adapter is created on every refresh, so any previous selection held
                    // by the old adapter is dropped.
                    this.control.Adapter = new ConversationListAdapter(
                        this.control,
                        this.GetListToDisplay(parameters),
                        parameters.Engine);
                },
                false);

            if (!activateUserInterface.Succeeded)
            {
                toReturn = activateUserInterface;
            }

            return toReturn;
        }

        /// <summary>
        /// Get the ViewModel corresponding to the selection
        /// </summary>
        /// <returns>ViewModel</returns>
        protected override ViewModel GetSelectedConversation()
        {
            // Throws when no adapter is bound, for example when the control was hidden at every
            // refresh.
            var adapter = this.control.Adapter as ConversationListAdapter;
            if (adapter == null)
            {
                throw new System.InvalidOperationException("this.control.Adapter as ConversationListAdapter is null");
            }

            return adapter.GetSelectedItem();
        }

        /// <summary>
        /// Update the inactive state.
        /// </summary>
        /// <param name="isEnabled">State of the control(Active/Inactive).</param>
        /// <param name="workflowContext">Work flow context.</param>
        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(
               () =>
               {
                   // Runs after Attach; a null control is reported through EnsureSuccess with the
                   // workflow context.
                   this.control.Enabled = isEnabled;
               },
                false).EnsureSuccess(workflowContext);
        }
        #endregion

        public class ConversationListAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass>
        {
            #region Constructeurs
            public ConversationListAdapter(ListView listView, IList<ViewModel> items, WorkflowEngine engine)
                : base(listView, items, engine)
            {
            }

            public ConversationListAdapter(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
            #endregion

            /// <summary>
            /// Instantiate an empty view used to contain the datas
            /// </summary>
            /// <param name="context">Current context</param>
            /// <param name="unused">Not used parameter only present to resolve overload confliction with base class</param>
            /// <param name="parent">Parent ViewGroup</param>
            /// <returns>Empty newly created view</returns>
            protected override PresenterBaseClass CreateEmptyView(global::Android.Content.Context context, ViewModel unused, global::Android.Views.ViewGroup parent)
            {
                return new PresenterBaseClass(context, parent, Resource.Layout.DispatchConversationControl);
            }

            /// <summary>
            /// Fill in the layout of the icon corresponding to the conversation
            /// </summary>
            /// <param name="view"> layout used to display the datas </param>
            /// <param name="item"> datas to display </param>
            /// <param name="isSelected"> indicate if the item is selected </param>
            protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected)
            {
                if (item == null)
                {
                    throw new System.ArgumentNullException("item", "ConversationList : ViewModel is null");
                }

                if (view == null)
                {
                    throw new System.ArgumentNullException("view", "ConversationList : View is null");
                }

                // Contact name,icon
                var tvContactname = view.GetControl<TextView>(Resource.Id.tvContactname);
                // With no contact name, neither the name nor the photo is filled, so a recycled
                // row can still show the last item's values.
                if (!string.IsNullOrEmpty(item.ContactName))
                {
                    tvContactname.TextSize = MathAndUnitTools.PixelToSp(11);
                    tvContactname.SetTextAndVisibility(item.ContactName);

                    // IconVisu
                    var ivContactIconVisu = view.GetControl<ImageView>(Resource.Id.ivContactIconVisu);
                    // The photo is optional; rows without one, or layouts without the image view,
                    // leave the icon untouched.
                    if (ivContactIconVisu != null && item.Photo != null)
                    {
                        var tmpBitmap = Android.Graphics.BitmapFactory.DecodeByteArray(item.Photo, 0, item.Photo.Length);
                        // The resized bitmap is not assigned, so the decoded original is the one
                        // shown.
                        ImageTools.ResizeBitmap(tmpBitmap, ivContactIconVisu.LayoutParameters.Width, ivContactIconVisu.LayoutParameters.Height);
                        ivContactIconVisu.SetImageAndVisibility(tmpBitmap, false);
                        // The icon is made non-focusable and non-clickable so a tap on it still
                        // reaches the list's ItemClick.
                        ivContactIconVisu.Focusable = false;
                        ivContactIconVisu.Clickable = false;
                    }
                }

                // Conversation notification
                var tvConversationNotification = view.GetControl<TextView>(Resource.Id.tvConversationNotification);
                // The notice is shown only when there is text for it; an empty value leaves the
                // view as it was.
                if (!string.IsNullOrEmpty(item.Notification))
                {
                    tvConversationNotification.TextSize = MathAndUnitTools.PixelToSp(9);
                    tvConversationNotification.SetTextAndVisibility(item.Notification);
                }
            }
        }
    }
}
