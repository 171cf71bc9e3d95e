using System.Collections.Generic;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.API.DispatchQuai.Request;
using TorreRix.Engine.API.DispatchQuai.Response;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The sign-ins of the other roles: the platform user on DispatchQuai, the operator on
    /// DispatchUser, the orderer on DispatchWeb (legacy) and DispatchOrderer. Each fills the
    /// role's session credential (the Handle*Credential of the action), sends it through
    /// DispatchApiRoutes and keeps the session token of the answer; a failure goes through
    /// HandleOrdererWebResponse (bad credentials handler, sign-out, error dialog).
    /// </summary>
    public partial class Authenticate
    {
        private IWorkflowResponse AuthenticateQuai(WorkflowContext workflowContext)
        {
            var userContext = (UserContext)workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchQuai);
            this.HandleUserCredential(workflowContext, userContext);
            var response = DispatchApiRoutes.Send<PlatformScanResponseBase>(RequestApiDestinationEnum.DispatchQuai, new PlatformScanRequestBase { Credentials = userContext.ApiCredential }, typeof(PlatformScanRequestBase), this.AutoWaitScreen, workflowContext);
            if (response.Succeeded && (response.Data == null || response.Data.Status != ResponseBaseStatusCode.Ok || response.Data.User == null))
                response = new WorkflowResponse<PlatformScanResponseBase> { Succeeded = false, IsServerError = true, IsBadCredentialError = response.Data != null, UserFriendlyErrorMessage = response.Data?.Message, ApiResponse = response.ApiResponse };
            if (!response.Succeeded)
                return this.HandleOrdererWebResponse(workflowContext, response, RequestApiDestinationEnum.DispatchQuai);

            userContext.ApiCredential.SessionToken = response.Data.User.TokenSession;
            var saved = UserContext.RunWithThrowableResponse(response.Data.User, workflowContext);
            return saved.Succeeded ? this.RunAfterAuthentication(workflowContext, true) : saved;
        }

        private IWorkflowResponse AuthenticateWebStore(WorkflowContext workflowContext)
        {
            var userContext = (UserContext)workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchUser);
            this.HandleUserWebCredential(workflowContext, userContext);
            var response = this.RequestToken(RequestApiDestinationEnum.DispatchUser, userContext.Login, userContext.Password, workflowContext);
            if (!response.Succeeded)
                return this.HandleOrdererWebResponse(workflowContext, response, RequestApiDestinationEnum.DispatchUser);

            userContext.SessionToken = response.Data.access_token;
            return this.RunAfterAuthentication(workflowContext, true);
        }

        /// <summary>
        /// The orderer on DispatchWeb: the answer must say Authentified; its orderer and connection
        /// token are kept in the orderer's session.
        /// </summary>
        private IWorkflowResponse AuthenticateWeb(WorkflowContext workflowContext, bool runAfterAuthentication)
        {
            var ordererContext = (OrdererContext)workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb);
            this.HandleOrdererWebCredential(workflowContext, ordererContext);
            var response = DispatchApiRoutes.Send<AuthentificationResponse>(RequestApiDestinationEnum.DispatchWeb, new RequestType { Credential = ordererContext.ApiCredential }, typeof(AuthentificationResponse), this.AutoWaitScreen, workflowContext);
            if (response.Succeeded && (response.Data == null || response.Data.Status != ResponseStatus.OK || !response.Data.Authentified))
                response = new WorkflowResponse<AuthentificationResponse> { Succeeded = false, IsServerError = true, IsBadCredentialError = response.Data != null && response.Data.Status != ResponseStatus.OK ? response.Data.Status == ResponseStatus.Unauthorized : true, UserFriendlyErrorMessage = string.Join("\n", response.Data?.Errors ?? new List<string>()), ApiResponse = response.ApiResponse };
            if (!response.Succeeded)
                return this.HandleOrdererWebResponse(workflowContext, response, RequestApiDestinationEnum.DispatchWeb);

            ordererContext.ApiCredential.ConnectionToken = response.Data.ConnectionToken;
            ordererContext.Orderer = response.Data.Orderer;
            return this.RunAfterAuthentication(workflowContext, runAfterAuthentication);
        }

        /// <summary>
        /// The orderer on DispatchOrderer: a password token. With handleErrors off the failure goes
        /// back to the caller as it is.
        /// </summary>
        private IWorkflowResponse AuthenticateOrdererWeb(WorkflowContext workflowContext, bool handleErrors, bool runAfterAuthentication)
        {
            var ordererContext = (OrdererContext)workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchOrderer);
            this.HandleOrdererCredential(workflowContext, ordererContext);
            var response = this.RequestToken(RequestApiDestinationEnum.DispatchOrderer, ordererContext.Login, ordererContext.Password, workflowContext);
            if (!response.Succeeded)
                return handleErrors ? this.HandleOrdererWebResponse(workflowContext, response, RequestApiDestinationEnum.DispatchOrderer) : response;

            ordererContext.SessionToken = response.Data.access_token;
            return this.RunAfterAuthentication(workflowContext, runAfterAuthentication);
        }

        private WorkflowResponse<AccessToken> RequestToken(RequestApiDestinationEnum api, string login, string password, WorkflowContext workflowContext)
        {
            var response = DispatchApiRoutes.Send<AccessToken>(api, new TokenRequest { grant_type = "password", username = login, password = password }, typeof(TokenRequest), this.AutoWaitScreen, workflowContext);
            if (response.Succeeded && (response.Data == null || response.Data.access_token.IsNullOrWhiteSpace()))
                return new WorkflowResponse<AccessToken> { Succeeded = false, IsServerError = true, IsBadCredentialError = true, ApiResponse = response.ApiResponse };
            return response;
        }

        /// <summary>
        /// OnAuthenticationSucceeded, then the workflow's after-authentication function, unless the
        /// caller runs it itself or DisableOnAfterAuthentication.
        /// </summary>
        private IWorkflowResponse RunAfterAuthentication(WorkflowContext workflowContext, bool runAfterAuthentication)
        {
            if (!this.OnAuthenticationSucceeded.IsNullOrWhiteSpace())
            {
                var actionResult = WorkflowEngine.Exec(this.OnAuthenticationSucceeded, workflowContext, this.DataSource);
                if (actionResult.ReturnThisResponseToCaller)
                    return actionResult;
            }

            var afterAuthenticationFunction = runAfterAuthentication && !this.DisableOnAfterAuthentication ? workflowContext.Engine.GetOrCreateAfterAuthFunction(workflowContext) : null;
            if (afterAuthenticationFunction == null)
                return new WorkflowResponse { Succeeded = true };

            var state = new WorkflowStates.FlagState();
            state.SetFlag(true);
            return WorkflowStates.ResolveResponse(afterAuthenticationFunction, workflowContext, state);
        }
    }
}
