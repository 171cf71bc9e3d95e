using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// The DispatchWeb calls of the orderer's actions: the request of API/DispatchWeb, with the
    /// signed-in orderer's credential, sent through DispatchApiRoutes; a Status other than OK in the
    /// answer is a refusal with the server's errors as message.
    /// </summary>
    internal static class DispatchWebRequests
    {
        internal static WorkflowResponse<TResponse> Send<TResponse>(RequestType request, bool autoWaitScreen, WorkflowContext context)
            where TResponse : ResponseType
        {
            OrdererContext orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            if (request.Credential == null && orderer != null)
            {
                request.Credential = orderer.ApiCredential;
            }

            WorkflowResponse<TResponse> response = DispatchApiRoutes.Send<TResponse>(RequestApiDestinationEnum.DispatchWeb, request, request.GetType(), autoWaitScreen, context);
            if (response.Succeeded && response.Data != null && response.Data.Status != ResponseStatus.OK)
            {
                return new WorkflowResponse<TResponse>
                {
                    Succeeded = false,
                    IsServerError = true,
                    IsBadCredentialError = response.Data.Status == ResponseStatus.Unauthorized,
                    UserFriendlyErrorMessage = string.Join("\n", response.Data.Errors ?? new List<string>()),
                    Data = response.Data,
                    ApiRequest = response.ApiRequest,
                    ApiResponse = response.ApiResponse
                };
            }

            return response;
        }
    }
}
