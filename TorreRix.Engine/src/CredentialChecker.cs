using System.Globalization;
using TorreRix.Engine.API.DispatchStore.Request;
using TorreRix.Engine.API.DispatchStore.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine
{
    /// <summary>
    /// The store's checks of a licence and of who signs in with it: the store answers
    /// GetWorkflowInformations for the licence, the user, the device and the workflow; a refusal
    /// (an unknown or expired licence, a user or device it does not accept) fails the response
    /// with the store's message. Nothing is accepted when the store cannot be reached.
    /// </summary>
    internal static class CredentialChecker
    {
        /// <summary>
        /// Asks the store whether the engine's licence accepts a sign-in with this credential type.
        /// </summary>
        internal static WorkflowResponse<bool> StoreConnect(CredentialTypeEnum credentialType, WorkflowContext workflowContext)
        {
            return Connect(credentialType.ToString(), workflowContext);
        }

        /// <summary>
        /// Asks the store whether the engine's licence accepts user (null: the signed-in user of the
        /// credential type's API).
        /// </summary>
        internal static WorkflowResponse<bool> StoreConnect(string user, WorkflowContext workflowContext)
        {
            if (user == null)
            {
                var api = ApiDestinations2.OfCredentialType(workflowContext.Engine.Options.TypeIdentifiantConnexion);
                user = workflowContext.Engine.GetLocalizationService().GetApi(api)?.Login;
            }

            return Connect(user, workflowContext);
        }

        private static WorkflowResponse<bool> Connect(string user, WorkflowContext workflowContext)
        {
            var options = workflowContext.Engine.Options;
            var workflow = workflowContext.Engine.Workflow;
            var platform = WorkflowEngine.PlatformSpecific;
            var request = new GetWorkflowInformationsRequest
            {
                License = options.CodeLicence,
                User = user,
                Device = platform.GetTerminalName(),
                WorkflowName = workflow?.Nom,
                WorkflowRevisionNumber = workflow?.IdRevision ?? 0,
                FilePath = workflow?.Path,
                Imei = platform.GetImei(),
                Imsi = platform.GetImsi()
            };
            var storeUrl = (options.ApplicationStore.URLWebServiceDrarenoStore ?? string.Empty).TrimEnd('/') + "/";
            var answer = StoreCaches.Post<GetWorkflowInformationsResponse>(storeUrl, request, workflowContext);
            if (!answer.Succeeded)
                return new WorkflowResponse<bool>(answer) { Succeeded = false, Data = false };
            if (answer.Data == null || !answer.Data.Success)
            {
                return new WorkflowResponse<bool>
                {
                    Succeeded = false,
                    Data = false,
                    IsUserError = true,
                    IsBadCredentialError = answer.Data != null && answer.Data.Status == ResponseStatus.Unauthorized,
                    UserFriendlyErrorMessage = answer.Data?.UserFriendlyErrorMessage,
                    ApiResponse = answer.ApiResponse
                };
            }

            return new WorkflowResponse<bool> { Succeeded = true, Data = true };
        }

        /// <summary>
        /// The workflow the server assigns to the signed-in account must be the one running (no
        /// name from the server: nothing is forced).
        /// </summary>
        internal static IWorkflowResponse CheckWorkflowDefinition(string workflowName, WorkflowContext workflowContext)
        {
            var running = workflowContext.Engine.Workflow?.Nom;
            if (workflowName.IsNullOrWhiteSpace() || string.Equals(workflowName.Trim(), running?.Trim(), System.StringComparison.OrdinalIgnoreCase))
                return new WorkflowResponse(true);
            return new WorkflowResponse(false)
            {
                IsUserError = true,
                UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "This account must use the workflow \"{0}\", not \"{1}\".", workflowName, running)
            };
        }

        /// <summary>
        /// The running workflow must be made for the credential type (Options.TypeIdentifiantConnexion).
        /// </summary>
        internal static IWorkflowResponse CheckWorkflowCredentialType(CredentialTypeEnum credentialType, WorkflowContext workflowContext)
        {
            var expected = workflowContext.Engine.Options.TypeIdentifiantConnexion;
            if (expected == credentialType)
                return new WorkflowResponse(true);
            return new WorkflowResponse(false)
            {
                IsUserError = true,
                UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "This workflow signs in with the credential type {0}, not {1}.", expected, credentialType)
            };
        }
    }
}
