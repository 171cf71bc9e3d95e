namespace TorreRix.Engine.Controllers.API.DispatchStore
{
    using System;

    using TorreRix.Engine.Actions;
    using TorreRix.Engine.ViewModels;

    public static partial class DrarenoStoreFirstLaunchController
    {
        /// <summary>
        /// A user (DispatchQuai) account.
        /// </summary>
        private static WorkflowResponse<AuthenticationViewModel> CheckUserAuthentication(CheckLicenseAndCredentialParameters parameters, WorkflowContext workflowContext)
            => CheckAuthentication(parameters, workflowContext, authenticate => { authenticate.DispatchQuaiLogin = parameters.Login; authenticate.DispatchQuaiPassword = parameters.Password; });

        /// <summary>
        /// A driver (DispatchMobile) account.
        /// </summary>
        private static WorkflowResponse<AuthenticationViewModel> CheckDriverAuthentication(CheckLicenseAndCredentialParameters parameters, WorkflowContext workflowContext)
            => CheckAuthentication(parameters, workflowContext, authenticate => { authenticate.DispatchMobileLogin = parameters.Login; authenticate.DispatchMobilePassword = parameters.Password; });

        /// <summary>
        /// An ordering party (DispatchWeb) account.
        /// </summary>
        private static WorkflowResponse<AuthenticationViewModel> CheckOrderProviderAuthentication(CheckLicenseAndCredentialParameters parameters, WorkflowContext workflowContext)
            => CheckAuthentication(parameters, workflowContext, authenticate => { authenticate.DispatchWebLogin = parameters.Login; authenticate.DispatchWebPassword = parameters.Password; });

        /// <summary>
        /// The store is asked first whether the licence (set on the engine's options) accepts this
        /// login: its refusal is returned as it is. Then the account signs in on its server through
        /// the Authenticate action of its credential type, so the server checks the password. The
        /// server assigns no workflow name here (nothing is forced).
        /// </summary>
        private static WorkflowResponse<AuthenticationViewModel> CheckAuthentication(CheckLicenseAndCredentialParameters parameters, WorkflowContext workflowContext, Action<Authenticate> setCredentials)
        {
            var store = CredentialChecker.StoreConnect(parameters.Login, workflowContext);
            if (!store.Succeeded)
            {
                return new WorkflowResponse<AuthenticationViewModel>(store);
            }

            var authenticate = new Authenticate
            {
                CredentialType = parameters.CredentialType.ToString(),
                ShowErrorDialog = false,
                AutoWaitScreen = true
            };
            setCredentials(authenticate);
            var response = authenticate.Do(workflowContext);
            if (!response.Succeeded)
            {
                return new WorkflowResponse<AuthenticationViewModel>(response);
            }

            return new WorkflowResponse<AuthenticationViewModel> { Succeeded = true, Data = new AuthenticationViewModel() };
        }
    }
}
