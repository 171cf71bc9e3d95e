/*
 * Android login screen fragment for a workflow engine. OnCreate binds the engine, switching to the
 * default wallet's engine when environment swapping is allowed. It then builds a scroll view
 * around a MainWorkFlowLinearLayout and inflates the authentication layout into it, and
 * OnCreateView hands back that prebuilt view. The connect button checks the visible fields and
 * starts the animation and button lock on the UI thread. It then authenticates, either through the
 * wallet auto-login or an Authenticate action, and on success runs the first form or the
 * post-login action. Work from the click handlers goes through MiscTools.RunTask, and view changes
 * go through RunOnUiThread.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Media;
using Android.Views.Animations;

using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;

namespace TorreRix.AndroidMobile.Fragments
{
    class AuthenticationFragment : AndroidFragment
    {
        public MainWorkFlowLinearLayout MainWorkFlowLayout { get; set; }
        public View MainView { get; set; }
        public Animation RotateCenterAnimation { get; set; }
        public ImageView ImageAnimation { get; set; }

        public AuthenticationFragment() : base(WorkflowManager.CurrentEngine) { }

        public AuthenticationFragment(WorkflowEngine workflowEngine) : base(workflowEngine) { }

        /// <summary>
        /// Runtime-created instances get no engine from a constructor argument, so the current
        /// engine is taken here.
        /// </summary>
        public AuthenticationFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Engine = WorkflowManager.CurrentEngine;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                // With the instance retained, the fragment object and its MainView are kept across
                // activity recreation, so OnCreateView can keep returning the same view.
                RetainInstance = true;

                // Falls back to the current engine when the fragment was created with none, for
                // example when CurrentEngine was still null at construction.
                if (Engine == null)
                    RebindDataSource(WorkflowManager.CurrentEngine);

                // en mode swapping on switche et on ignore l'engine du Fragment existant pour rejointure
                if (WorkflowWalletManager.AllowEnvironmentSwapping)
                {
                    // In swapping mode the engine tied to the default wallet replaces any engine
                    // already bound, and the existing binding is kept only if no engine matches.
                    WorkflowEngine engine = WorkflowManager.FindEngineFromWalletAccount(WorkflowWalletManager.DefaultWallet);
                    if (engine != null)
                        RebindDataSource(engine);
                }

                // MainWorkFlowLayout and MainView must exist before AddDisplayControl runs, which
                // inflates into the layout and loads the animation from MainView.Context.
                MainWorkFlowLayout = new MainWorkFlowLinearLayout(AndroidContext.GetAndroidContentContext());
                var scrollview = new ScrollView(AndroidContext.GetAndroidContentContext()) { LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent), FillViewport = true };
                scrollview.AddView(MainWorkFlowLayout);
                MainView = scrollview;

                AddDisplayControl();

                (Activity as Android.App.Activity)?.ActionBar?.Hide();

                // Runs only after the view has been built, and is skipped if any step above
                // throws.
                WorkflowManager.DeleteWorkflowEngineEnvironmentStates();
            }
            catch (System.Exception e)
            {
                // Failures are logged, then shown in a modal error box titled with the engine's
                // display name, so the fragment is not torn down by the exception.
                var error = new WorkflowResponse(e);
                var context = this.Engine.CreateWorkflowContext();
                error.LogAsError(context);
                MiscTools.RunTask(() =>
                {
                    WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(error.GetErrorMessage(context), Engine.DisplayName, context);
                }, "AuthFragment OnCreate()");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RetainInstance = true;

            // Returns whatever OnCreate built, which is null if OnCreate threw before MainView was
            // assigned.
            return MainView;
        }

        public override void OnResume()
        {
            try
            {
                base.OnResume();
                (Activity as Android.App.Activity)?.ActionBar?.Hide();
            }
            catch (System.Exception e)
            {
                // Same handling as in OnCreate: log, then show a modal error through RunTask.
                var error = new WorkflowResponse(e);
                var context = this.Engine.CreateWorkflowContext();
                error.LogAsError(context);
                MiscTools.RunTask(() =>
                {
                    WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(error.GetErrorMessage(context), Engine.DisplayName, context);
                }, "AuthFragment OnResume()");
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();

            ActivityHasBeenDestroyedWorkaround();
        }

        public void AddDisplayControl()
        {
            var context = this.Engine.CreateWorkflowContext();

            // The inflater is disposed at the end of the block, after the inflated view has been
            // added.
            using (LayoutInflater inflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService))
            {
                // attachToRoot is false so the layout params come from MainWorkFlowLayout while
                // the view is added explicitly at the end of this method.
                View authdevice = inflater.Inflate(Resource.Layout.AuthentificationDeviceView, MainWorkFlowLayout, false);
                if (authdevice == null)
                    throw new InvalidOperationException("Fail to inflate view Authentification");

                // Converted once and truncated to int, then shared by the fields, buttons and
                // labels, while the title gets its own size from 12.
                var fontsize = (int)MathAndUnitTools.PixelToSp((FlowNumeric)9);

                var tvTitle = authdevice.GetViewById<TextView>(Resource.Id.txvapptitle);
                tvTitle.TextSize = (float)MathAndUnitTools.PixelToSp((FlowNumeric)12);
                tvTitle.Text = WorkflowEngine.ApplicationName;

                RotateCenterAnimation = AnimationUtils.LoadAnimation(MainView.Context, Resource.Animation.RotateCenterAnimation);
                ImageAnimation = (ImageView)authdevice.GetViewById<ImageView>(Resource.Id.imgicon);
                ImageAnimation.LongClickable = true;
                // A long press on the icon opens the engine's hidden menu.
                ImageAnimation.LongClick += ImageViewDrarenoLogoLongClick;

                var userEditText = authdevice.GetViewById<EditText>(Resource.Id.userEditText);
                var passwordEditText = authdevice.GetViewById<EditText>(Resource.Id.passwordEditText);

                // Login and password are shown and prefilled only outside swapping mode, and
                // AuthButtonClick relies on this visibility to decide which fields must be
                // non-empty.
                if (!WorkflowWalletManager.AllowEnvironmentSwapping)
                {
                    userEditText.TextSize = fontsize;
                    userEditText.Hint = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.EnterYourLogin", context);
                    userEditText.Text = TorreRix.Engine.Actions.Authenticate.GetDefaultLogin(this.Engine.CreateWorkflowContext());

                    passwordEditText.TextSize = fontsize;
                    passwordEditText.Hint = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.EnterYourPassword", context);
                    passwordEditText.Text = TorreRix.Engine.Actions.Authenticate.GetDefaultPassword(this.Engine.CreateWorkflowContext());
                }
                else
                {
                    //en mode swapping on saisie rien
                    userEditText.Visibility = ViewStates.Gone;
                    passwordEditText.Visibility = ViewStates.Gone;
                }

                var buttonConnexion = authdevice.GetViewById<Button>(Resource.Id.authButton);
                buttonConnexion.TextSize = fontsize;
                buttonConnexion.SoundEffectsEnabled = true;
                buttonConnexion.SetBackgroundColor(this.Engine.Theme.GetThemeStandardColor("OK").GetColor());
                buttonConnexion.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Communication.Actions.Connection", context);
                buttonConnexion.Click += AuthButtonClick;

                var buttonExit = authdevice.GetViewById<Button>(Resource.Id.exitButton);
                buttonExit.TextSize = fontsize;
                buttonExit.SoundEffectsEnabled = true;
                buttonExit.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Exit", context);
                buttonExit.SetBackgroundColor((-1118482).GetColor());
                buttonExit.SetTextColor((-10066330).GetColor());
                buttonExit.Click += ExitButtonClick;

                var id = WorkflowWalletManager.GetGeolocationDeviceIdIfAny(this.Engine.CreateWorkflowContext());
                // Both 0 and -1 leave the capture id label hidden, while an id of 42 shows "N°
                // 42".
                if (id != 0 && id != -1)
                {
                    var tvid = authdevice.GetViewById<TextView>(Resource.Id.txvCaptureId);
                    tvid.Visibility = ViewStates.Visible;
                    tvid.Text = String.Format("{0} {1}", "N°", id);
                    tvid.TextSize = fontsize;
                }

                var txvAppVersion = authdevice.GetViewById<TextView>(Resource.Id.txvappversion);
                txvAppVersion.TextSize = fontsize;
                // Shows application version code and workflow revision, e.g. code 12 and revision
                // 3 give "v 12/3".
                txvAppVersion.Text = String.Format("{0} {1}/{2}", "v", WorkflowEngine.ApplicationVersionCode, this.Engine.Workflow.IdRevision);

                MainWorkFlowLayout.AddView(authdevice);
            }
        }

        void ImageViewDrarenoLogoLongClick(object sender, EventArgs e)
        {
            MiscTools.RunTask(() =>
            {
                this.Engine.OpenHiddenMenu(this.Engine.CreateWorkflowContext());
            }, "ImageViewDrarenoLogoLongClick");
        }

        /// <summary>
        /// Views are looked up again from MainWorkFlowLayout by id rather than kept in fields.
        /// </summary>
        void AuthButtonClick(object sender, EventArgs e)
        {
            var context = this.Engine.CreateWorkflowContext();

            var exitButton = MainWorkFlowLayout.GetViewById<Button>(Resource.Id.exitButton);
            var authButton = MainWorkFlowLayout.GetViewById<Button>(Resource.Id.authButton);

            var et = MainWorkFlowLayout.GetViewById<EditText>(Resource.Id.userEditText);
            var et2 = MainWorkFlowLayout.GetViewById<EditText>(Resource.Id.passwordEditText);

            // Only visible fields are checked, so in swapping mode, where both are gone, empty
            // text does not block the login.
            if (((et2.Visibility == ViewStates.Visible) && String.IsNullOrEmpty(et2.Text)) ||
                ((et.Visibility == ViewStates.Visible) && String.IsNullOrEmpty(et.Text)))
            {
                WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
                return;
            }

            WorkflowEngine.PlatformSpecific.HideSoftKeyBoard();

            // The Authenticate action is prepared in both modes but only executed when swapping is
            // not allowed.
            TorreRix.Engine.Actions.Authenticate auth = new TorreRix.Engine.Actions.Authenticate();
            auth.SetFlagsForStandardAuthentication(this.Engine.CreateWorkflowContext());
            auth.SetLogin(et.Text);
            auth.SetPassword(et2.Text);

            MiscTools.RunTask(() =>
            {
                // gestion de la progress barre
                var about = AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        if ((ImageAnimation != null) && (RotateCenterAnimation != null))
                            ImageAnimation.StartAnimation(RotateCenterAnimation);
                        authButton.Enabled = false;
                        exitButton.Enabled = false;
                    },
                    false);

                about.EnsureSuccess(context);
                // gestion de la progress barre

                try
                {
                    // Swapping mode logs in through the wallet, and otherwise the typed
                    // credentials go through the Authenticate action.
                    IWorkflowResponse resp = WorkflowWalletManager.AllowEnvironmentSwapping ? WorkflowWalletManager.AutoLoginThroughWallet() : auth.Do(context);

                    // A cancelled or stopped wallet login shows an informational message and
                    // returns, and the finally block still re-enables the buttons.
                    if (WorkflowWalletManager.AllowEnvironmentSwapping && (resp.CanceledByUser || resp.StopProcess))
                    {
                        WorkflowEngine.PlatformSpecific.ModalInfoMessageBox(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.AlertingMessages.NewWorkflowForcedByDispatch", context), context.Engine.Workflow.Nom, context);
                        return;
                    }

                    // Continuation runs only for a successful, uncancelled login whose screen
                    // reports a compiled workflow.
                    if (resp.Succeeded
                        && !resp.CanceledByUser
                        && context.Screen.IsWorkflowCompiled)
                    {
                        // Swapping mode runs the engine's post-login action, and otherwise
                        // execution starts at the workflow's first form.
                        var response = WorkflowWalletManager.AllowEnvironmentSwapping ? context.Engine.ExecAutoLoginActionAfterAuthentication(context) : WorkflowEngine.Exec(context.Engine.Workflow.FirstForm, context);

                        // Only unexpected failures are logged and shown, while user errors,
                        // cancellations and already handled responses stay silent.
                        if (!response.Succeeded
                            && !response.IsUserError
                            && !response.CanceledByUser
                            && !response.Handled)
                        {
                            response.LogAsError(context);
                            WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(response.GetErrorMessage(context), context.Engine.DisplayName, context);
                        }
                    }

                    // A failed login response is only logged here, with no message box from this
                    // method.
                    if (!resp.Succeeded
                        && !resp.IsUserError
                        && !resp.CanceledByUser
                        && !resp.Handled)
                    {
                        resp.LogAsError(context);
                    }
                }
                finally
                {
                    // Runs even after the early return or an exception, so the buttons are always
                    // unlocked and the icon rotation cleared.
                    var about2 = AndroidContext.Instance.RunOnUiThread(
                    () =>
                    {
                        authButton.Enabled = true;
                        exitButton.Enabled = true;
                        ImageAnimation.ClearAnimation();
                    },
                    false);

                    about2.EnsureSuccess(context);
                }
            }, "AuthButtonClick");
        }

        void ExitButtonClick(object sender, EventArgs e)
        {
            // Plays a beep, then runs the CloseApplication action with a fresh workflow context.
            MiscTools.RunTask(() =>
            {
                var context = this.Engine.CreateWorkflowContext();
                
                WorkflowEngine.PlatformSpecific.PlayBeepSound(context);
                var action = new TorreRix.Engine.Actions.CloseApplication();
                action.Do(this.Engine.CreateWorkflowContext());
            }, "ExitButtonClick");
        }
    }
}
