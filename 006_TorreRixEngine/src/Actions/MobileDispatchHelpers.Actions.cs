using System;
using System.Linq;
using System.Net;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;

/// <summary>
/// The DispatchMobile calls of the driver's actions: one request DTO of API/ sent as JSON to the
/// route its name gives (DispatchApiRoutes), through IPlatformSpecific.SendRequest.
/// </summary>
internal static partial class MobileDispatchHelpers
{
    /// <summary>
    /// The signed-in driver's session (credential, token and cache), or null before sign-in.
    /// </summary>
    internal static DriverContext GetDriverContext(WorkflowContext context)
    {
        return context.Engine.GetLocalizationService().GetSessionCacheContexts(context).OfType<DriverContext>().FirstOrDefault();
    }

    /// <summary>
    /// Sends a request whose answer carries no data the caller keeps.
    /// </summary>
    internal static WorkflowResponse SendRequest(IRequestTypeBase request, bool autoWaitScreen, WorkflowContext context)
    {
        return SendRequest<ResponseTypeBase>(request, autoWaitScreen, context);
    }

    /// <summary>
    /// A bare RequestType (credential only) takes its route from the response DTO, any other request
    /// from its own name. A network failure, an HTTP error or a refusal in the answer's Status fails
    /// the response with the server's message.
    /// </summary>
    internal static WorkflowResponse<TResponse> SendRequest<TResponse>(IRequestTypeBase request, bool autoWaitScreen, WorkflowContext context)
        where TResponse : class
    {
        DriverContext driver = GetDriverContext(context);
        if (request.Credential == null && driver != null)
        {
            request.Credential = driver.ApiCredential;
        }

        Type routeType = request.GetType() == typeof(RequestType) ? typeof(TResponse) : request.GetType();
        string baseUrl = context.Engine.Options.DispatchMobile.ComputeMobileWebServiceUrl(context.Engine.Options.CodeLicence);
        HttpBodyRequestParameter parameter = new HttpBodyRequestParameter
        {
            Url = (baseUrl ?? string.Empty).TrimEnd('/') + "/" + DispatchApiRoutes.RouteOf(routeType),
            HttpMethod = HttpRequestParameter.PostHttpVerb,
            ContentType = HttpRequestParameter.JsonHttpContentType,
            Body = JsonTools.Serialize(request, context),
            WaitScreenWithCancelButton = autoWaitScreen,
            Headers = new FlowDictionary<string, string>()
        };
        string token = driver?.GetValidAccessToken(context);
        if (!token.IsNullOrWhiteSpace())
        {
            parameter.Headers.Add("Authorization", "Bearer " + token);
        }

        WorkflowResponse<IHttpResponseWrapper<string>> http = WorkflowEngine.PlatformSpecific.SendRequest(parameter, context);
        if (!http.Succeeded || http.Data == null)
        {
            return new WorkflowResponse<TResponse>(http) { Succeeded = false, ApiRequest = parameter.Body };
        }

        if (http.Data.StatusCode != HttpStatusCode.OK)
        {
            return new WorkflowResponse<TResponse>
            {
                Succeeded = false,
                IsServerError = true,
                IsBadCredentialError = http.Data.StatusCode == HttpStatusCode.Unauthorized,
                UserFriendlyErrorMessage = http.Data.Content.IsNullOrWhiteSpace() ? http.Data.ReasonPhrase : http.Data.Content,
                ApiRequest = parameter.Body,
                ApiResponse = http.Data.Content
            };
        }

        TResponse data = http.Data.Content.IsNullOrWhiteSpace() ? null : JsonTools.Deserialize<TResponse>(http.Data.Content, context);
        ResponseTypeBase status = data as ResponseTypeBase;
        if (status != null && status.Status != ResponseStatusCode.Ok && status.Status != ResponseStatusCode.OkWithWarnings)
        {
            return new WorkflowResponse<TResponse>
            {
                Succeeded = false,
                IsServerError = true,
                IsBadCredentialError = status.Status == ResponseStatusCode.UnauthorizedAccessToMobileModule || status.Status == ResponseStatusCode.SessionExpired,
                UserFriendlyErrorMessage = status.Message,
                ApiRequest = parameter.Body,
                ApiResponse = http.Data.Content
            };
        }

        ResponseType answer = data as ResponseType;
        if (answer != null && answer.Status != HttpStatusCode.OK)
        {
            return new WorkflowResponse<TResponse>
            {
                Succeeded = false,
                IsServerError = true,
                IsBadCredentialError = answer.Status == HttpStatusCode.Unauthorized,
                UserFriendlyErrorMessage = answer.UserFriendlyMessage,
                ApiRequest = parameter.Body,
                ApiResponse = http.Data.Content
            };
        }

        return new WorkflowResponse<TResponse> { Succeeded = true, Data = data, ApiRequest = parameter.Body, ApiResponse = http.Data.Content };
    }

    /// <summary>
    /// Downloads one list of the driver's reference data and keeps it in the driver's cache
    /// (MobileCache), where the controls and view models read it.
    /// </summary>
    internal static IWorkflowResponse DownloadToCache<TResponse>(IRequestTypeBase request, bool autoWaitScreen, WorkflowContext context, Action<MobileCache, TResponse> store)
        where TResponse : class
    {
        DriverContext driver = GetDriverContext(context);
        if (driver == null)
        {
            return new WorkflowResponse { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoDriverSignedIn", context) };
        }

        WorkflowResponse<TResponse> response = SendRequest<TResponse>(request, autoWaitScreen, context);
        if (!response.Succeeded)
        {
            return response;
        }

        if (response.Data != null)
        {
            store(driver.Cache, response.Data);
        }

        return new WorkflowResponse { Succeeded = true };
    }
}
