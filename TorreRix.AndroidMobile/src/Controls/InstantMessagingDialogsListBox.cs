namespace TorreRix.AndroidMobile.Controls
{
    using Android.Graphics;
    using Android.Views;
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

    /// <summary>
    /// Control to show a conversation.
    /// </summary>
    [XmlRoot("InstantMessagingDialogsListBox", Namespace = "", IsNullable = false)]
    public class InstantMessagingDialogsListBox : Engine.Controls.DispatchMobile.InstantMessagingDialogsListBoxAbstract
    {
        #region Propriétés

        /// <summary>
        /// Gets the rootControl object.
        /// </summary>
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
        /// Mobile user interface control.
        /// </summary>
        [XmlIgnore]
        private ListView control;

        #endregion

        #region override

        /// <summary>
        /// Method called when the form is rendered.
        /// </summary>
        /// <returns>worflow response</returns>
        public override IWorkflowResponse OnLoading()
        {
            // Scrolling is marshalled to the UI thread because the ListView may only be touched
            // there; a failure response from the marshalling is passed back unchanged to the
            // workflow.
            var scroll = AndroidContext.Instance.RunOnUiThread(this.ScrollToBottom, false);
            if (!scroll.Succeeded)
            {
                return scroll;
            }

            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Make the listbox scroll to the last item
        /// </summary>
        private void ScrollToBottom()
        {
            // A hidden control never got an adapter from UpdateAndRefresh, so there is nothing to
            // scroll.
            if (!this.ControlVisible)
            {
                return;
            }

            var adapter = this.control.Adapter as ConversationAdapter;
            if (adapter != null)
            {
                // With an empty adapter Count - 1 is -1; the scroll target is the last row, so a
                // conversation of 10 messages selects index 9.
                this.control.SetSelection(adapter.Count - 1);
            }
        }

        /// <summary>
        /// Display the control on the UI form.
        /// </summary>
        /// <param name="parameters">Navigation parameters.</param>
        /// <returns>Return code<see cref="IWorkflowResponse"/></returns>
        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            object frameLayout = parameters.ParentSystemDependentControl;
            DispatchLinearLayout parentView = frameLayout as DispatchLinearLayout;

            if (parentView == null)
            {
                // The list can only be hosted in a DispatchLinearLayout, since its context and
                // AddView are needed below.
                throw new System.InvalidOperationException("parent as DispatchLinearLayout is null");
            }

            var toReturn = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    // The view is created before UpdateAndRefresh runs, because that method treats
                    // a null control as a request to reload the form. ChoiceMode None keeps
                    // message bubbles from showing a selected state.
                    this.control = new ListView(parentView.Context)
                    {
                        ChoiceMode = ChoiceMode.None
                    };
                },
                false);

            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            // UpdateAndRefresh runs on the calling thread and does its own UI-thread marshalling,
            // so it is called outside the lambdas.
            toReturn = this.UpdateAndRefresh(parameters);
            if (!toReturn.Succeeded)
            {
                return toReturn;
            }

            toReturn = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    // Layouts are set and the view added only after the adapter is bound, so the
                    // list first appears with its content.
                    this.SetLayouts(parameters.ParentWorkflowControl);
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
                    // Disposal also runs on the UI thread; a failure is reported through
                    // EnsureSuccess with the detach parameters rather than returned.
                    DisposeControl(ref this.control);
                },
                false).EnsureSuccess(dettachParameters);
        }

        /// <summary>
        /// Updates the control value and (optionnaly)refreshes the control display.
        /// </summary>
        /// <param name="parameters">Update control parameters.</param>
        /// <returns>Response of the call<see cref="IWorkflowResponse"/></returns>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
        {
            // Success is the default; the lambda below overwrites it only when the control is
            // missing.
            var toReturn = (IWorkflowResponse)new WorkflowResponse(true);
            var activateUserInterface = AndroidContext.Instance.RunOnUiThread(
                () =>
                {
                    // A hidden control keeps its previous adapter and the call still succeeds.
                    if (!this.ControlVisible)
                    {
                        return;
                    }

                    if (this.control == null)
                    {
                        // A visible control with no view means it was detached; the engine is
                        // asked to stop the UI and reload the current form instead of failing.
                        toReturn = new WorkflowResponse()
                        {
                            StopUserInterface = FlowBoolean.TrueValue,
                            ReloadCurrentForm = FlowBoolean.TrueValue,
                            Succeeded = FlowBoolean.TrueValue
                        };
                        return;
                    }

                    // Each refresh builds a new adapter from the current list, then scrolls so the
                    // newest message stays in view.
                    this.control.Adapter = new ConversationAdapter(
                        this.control,
                        this.GetListToDisplay(parameters),
                        parameters.Engine);
                    this.ScrollToBottom();
                },
                false);

            // A failure of the UI-thread call itself takes priority over the response built inside
            // it.
            if (!activateUserInterface.Succeeded)
            {
                toReturn = activateUserInterface;
            }

            return toReturn;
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
                    // Called after Attach; if the control was disposed the null reference surfaces
                    // through EnsureSuccess.
                    this.control.Enabled = isEnabled;
                },
                false).EnsureSuccess(workflowContext);
        }
        #endregion

        /// <summary>
        /// Adapter used for binding the ViewModel to the CustomView.
        /// </summary>
        public class ConversationAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass>
        {
            #region Constructeurs
            public ConversationAdapter(ListView listView, IList<ViewModel> items, WorkflowEngine engine)
                : base(listView, items, engine)
            {
            }

            /// <summary>
            /// The JNI constructor lets the Android runtime recreate the managed wrapper from an
            /// existing Java object.
            /// </summary>
            public ConversationAdapter(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }
            #endregion

            /// <summary>
            /// Instantiate an empty view used to contain the data
            /// </summary>
            /// <param name="context">Current context</param>
            /// <param name="unused">Not used parameter only present to resolve overload confliction with base class</param>
            /// <param name="parent">Parent ViewGroup</param>
            /// <returns>Empty newly created view</returns>
            protected override PresenterBaseClass CreateEmptyView(global::Android.Content.Context context, ViewModel unused, global::Android.Views.ViewGroup parent)
            {
                return new PresenterBaseClass(context, parent, Resource.Layout.DispatchChatviewControl);
            }

            /// <summary>
            /// Fill the corresponding presenter view
            /// </summary>
            /// <param name="view">View used to display the data</param>
            /// <param name="item">Data to display</param>
            /// <param name="isSelected">Indicate if the data is selected</param>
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

                var linearLayout = view.GetViewById<LinearLayout>(Resource.Id.LinearLayout1);
                var lMessageLabel = view.GetViewById<EditText>(Resource.Id.lMessageLabel);
                var lDatetimeLabel = view.GetViewById<EditText>(Resource.Id.lDatetimeLabel);

                // Both labels use the same 9-pixel size converted to sp, so the text scales with
                // the device font setting.
                lMessageLabel.TextSize = MathAndUnitTools.PixelToSp(9);
                lDatetimeLabel.TextSize = MathAndUnitTools.PixelToSp(9);

                // Color
                linearLayout.SetBackgroundColor(new Color(item.TextBackgroundColor));
                // The layout and both labels share the item's background colour, so the whole row
                // reads as one bubble.
                lMessageLabel.SetTextAndVisibility(item.Message);
                lMessageLabel.SetBackgroundColor(new Color(item.TextBackgroundColor));
                lMessageLabel.SetTextColor(new Color(item.TextColor));
                lMessageLabel.Gravity = GravityFlags.Top;

                lDatetimeLabel.SetTextAndVisibility(item.DateTimeLabel);
                lDatetimeLabel.SetTextColor(new Color(item.TextColor));
                lDatetimeLabel.SetBackgroundColor(new Color(item.TextBackgroundColor));
                lDatetimeLabel.Gravity = GravityFlags.Right;

                // Update the LinearLayout margins
                if (item.IsMe)
                {
                    var layoutParams = (LinearLayout.LayoutParams)linearLayout.LayoutParameters;
                    // Own messages get a wide right margin (100) and sit to the left; other
                    // people's messages below get the wide margin on the left. Rows are recycled,
                    // so both branches must set all four margins.
                    layoutParams.SetMargins(5, 2, 100, 2);
                }
                else
                {
                    var layoutParams = (LinearLayout.LayoutParams)linearLayout.LayoutParameters;
                    layoutParams.SetMargins(100, 2, 5, 2);
                }
            }
        }
    }
}
