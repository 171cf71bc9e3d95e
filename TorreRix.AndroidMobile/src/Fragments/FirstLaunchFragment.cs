using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
    /// First launch screen: the licence code and the credentials are checked by the store
    /// (DrarenoStoreFirstLaunchController.FirstLaunch), which saves them into the workflow options
    /// and restarts the engine on success; a refusal is shown by the controller's error dialog.
    /// </summary>
    internal class FirstLaunchFragment : AndroidFragment
    {
        private EditText licenceCodeEditText;
        private EditText loginEditText;
        private EditText passwordEditText;

        public FirstLaunchFragment() : base(WorkflowManager.CurrentEngine)
        {
        }

        public FirstLaunchFragment(WorkflowEngine workflowEngine) : base(workflowEngine)
        {
        }

        public FirstLaunchFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            this.Engine = WorkflowManager.CurrentEngine;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.RetainInstance = true;
            this.Activity?.ActionBar?.Hide();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var context = this.Engine.CreateWorkflowContext();
            var view = inflater.Inflate(Resource.Layout.FragmentCreateAccount, container, false);

            view.GetViewById<TextView>(Resource.Id.licencecodeTextView).Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.DispatchLicenceCode", context);
            view.GetViewById<TextView>(Resource.Id.loginTextView).Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Login", context);
            view.GetViewById<TextView>(Resource.Id.passwordTextView).Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Password", context);
            this.licenceCodeEditText = view.GetViewById<EditText>(Resource.Id.licenceCodeEditText);
            this.licenceCodeEditText.Hint = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.CaseSensitive", context);
            this.loginEditText = view.GetViewById<EditText>(Resource.Id.loginEditText);
            this.passwordEditText = view.GetViewById<EditText>(Resource.Id.passwordEditText);

            // Only the licence code and the credentials are asked for at first launch.
            view.GetViewById<TextView>(Resource.Id.workflowCodeTextView).Visibility = ViewStates.Gone;
            view.GetViewById<EditText>(Resource.Id.workflowCodeEditText).Visibility = ViewStates.Gone;
            view.GetViewById<CheckBox>(Resource.Id.isDefaultAccountCheckBox).Visibility = ViewStates.Gone;
            view.GetViewById<LinearLayout>(Resource.Id.editVisibleLinearLayout).Visibility = ViewStates.Gone;

            var validateButton = view.GetViewById<Button>(Resource.Id.createAccountButton);
            validateButton.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Action.ValidateEntry", context);
            validateButton.Click += ValidateButtonClick;

            return view;
        }

        private void ValidateButtonClick(object sender, EventArgs e)
        {
            var parameters = new DrarenoStoreFirstLaunchController.CheckLicenseAndCredentialParameters
            {
                LicenseCode = MiscTools.RemoveUserEntryForbiddenCharacters(this.licenceCodeEditText.Text.SafeTrim()),
                Login = this.loginEditText.Text,
                Password = this.passwordEditText.Text,
            };

            // The store is called off the UI thread; its refusal is shown by the controller.
            MiscTools.RunTask(() =>
            {
                var context = this.Engine.CreateWorkflowContext();
                parameters.Language = EmbeddedLocalization.GetCurrentLanguage(context);
                parameters.CredentialType = this.Engine.Options.TypeIdentifiantConnexion;

                var response = DrarenoStoreFirstLaunchController.FirstLaunch(this.Engine.Workflow.Path, parameters, true, context);
                if (!response.Succeeded)
                    response.LogAsError(context);
            }, nameof(FirstLaunchFragment));
        }
    }
}
