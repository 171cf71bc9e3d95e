using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    public static partial class WorkflowWalletManager
    {
        /// <summary>
        /// Translation keys of the wallet's messages.
        /// </summary>
        private const string WorkflowWalletManager_AutoLoginThroughWallet_NoDefaultWalletFound = "WorkflowWalletManager_AutoLoginThroughWallet_NoDefaultWalletFound";

        private const string WorkflowWalletManager_WalletAccountNotFoundForOptionsCodeLicence = "WorkflowWalletManager_WalletAccountNotFoundForOptionsCodeLicence";

        /// <summary>
        /// Signs the engine in again with the login and password saved in its wallet account
        /// (the account of its licence code), through the Authenticate action of the engine's
        /// credential type, so the server checks them. No account: a failed response.
        /// showErrorDialog shows the sign-in failure to the user.
        /// </summary>
        private static IWorkflowResponse ReLogin(WorkflowContext workflowContext, bool showErrorDialog)
        {
            var options = workflowContext.Engine.Options;
            var account = FindWalletAccount(options);
            if (account == null)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation(WorkflowWalletManager_WalletAccountNotFoundForOptionsCodeLicence), options.CodeLicence)
                };
            }

            var authenticate = new Authenticate
            {
                CredentialType = options.TypeIdentifiantConnexion.ToString(),
                ShowErrorDialog = showErrorDialog,
                AutoWaitScreen = true
            };
            switch (options.TypeIdentifiantConnexion)
            {
                case CredentialTypeEnum.Utilisateur:
                    authenticate.DispatchQuaiLogin = account.Login;
                    authenticate.DispatchQuaiPassword = account.Password;
                    break;
                case CredentialTypeEnum.Exploitant:
                    authenticate.DispatchUserLogin = account.Login;
                    authenticate.DispatchUserPassword = account.Password;
                    break;
                case CredentialTypeEnum.DonneurOrdre:
                    authenticate.DispatchWebLogin = account.Login;
                    authenticate.DispatchWebPassword = account.Password;
                    break;
                default:
                    authenticate.DispatchMobileLogin = account.Login;
                    authenticate.DispatchMobilePassword = account.Password;
                    break;
            }

            return authenticate.Do(workflowContext);
        }
    }
}
