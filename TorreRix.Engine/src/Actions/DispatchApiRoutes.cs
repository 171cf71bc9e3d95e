using System;
using System.Net;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine
{
    /// <summary>
    /// The one place where the address of a Dispatch API call is made: the server's base URL from the
    /// workflow's options, and the route from the API/ DTO's own name without its Request/Response
    /// marker (GetTransportsRequest -> GetTransports, RequestSetAbsence -> SetAbsence,
    /// GetTimeManagementTypesResponseType -> GetTimeManagementTypes, CreatePlanningCommandV1Dto ->
    /// CreatePlanning). The server stand-in serves the same names.
    /// </summary>
    internal static class DispatchApiRoutes
    {
        internal static string RouteOf(Type dto)
        {
            string name = dto.Name;
            int generic = name.IndexOf('`');
            if (generic >= 0)
            {
                name = name.Substring(0, generic);
            }

            foreach (string suffix in new[] { "CommandV1Dto", "V1Dto", "Dto", "ResponseType", "RequestType", "Response", "Request" })
            {
                if (name.Length > suffix.Length && name.EndsWith(suffix, StringComparison.Ordinal))
                {
                    return name.Substring(0, name.Length - suffix.Length);
                }
            }

            return name.StartsWith("Request", StringComparison.Ordinal) && name.Length > 7 ? name.Substring(7) : name;
        }

        /// <summary>
        /// The base URL of a server, as the workflow's options give it.
        /// </summary>
        internal static string BaseUrlOf(RequestApiDestinationEnum api, WorkflowContext context)
        {
            Options options = context.Engine.Options;
            switch (api)
            {
                case RequestApiDestinationEnum.DispatchMobile:
                    return options.DispatchMobile.ComputeMobileWebServiceUrl(options.CodeLicence);
                case RequestApiDestinationEnum.DispatchWeb:
                    return options.DispatchWeb.DispatchWebWebServiceUrl;
                case RequestApiDestinationEnum.DispatchUser:
                    return options.Dispatch.GetWebserviceUrl(options.CodeLicence);
                case RequestApiDestinationEnum.DispatchOrderer:
                    return options.DispatchOrderer.DispatchOrdererApiBaseUrl;
                case RequestApiDestinationEnum.DispatchQuai:
                    return options.DispatchScan.UrlWebServiceDispatchScanAQuai;
                case RequestApiDestinationEnum.DrarenoMaps:
                    return options.DrarenoMaps.DrarenoMapsUrl;
                default:
                    throw new NotSupportedException(api.ToString());
            }
        }

        /// <summary>
        /// Sends request as JSON (POST unless httpMethod says otherwise, DELETE for a removal) to the
        /// route of routeType on api's server, through the platform
        /// (IPlatformSpecific.SendRequest). A network failure keeps the platform's failed response
        /// (IsNetworkError); an HTTP status other than 200 is a server refusal (IsServerError,
        /// Unauthorized a bad credential) with the server's text as message.
        /// </summary>
        internal static WorkflowResponse<TResponse> Send<TResponse>(RequestApiDestinationEnum api, object request, Type routeType, bool autoWaitScreen, WorkflowContext context, string httpMethod = HttpRequestParameter.PostHttpVerb)
            where TResponse : class
        {
            HttpBodyRequestParameter parameter = new HttpBodyRequestParameter
            {
                Url = (BaseUrlOf(api, context) ?? string.Empty).TrimEnd('/') + "/" + RouteOf(routeType),
                HttpMethod = httpMethod,
                ContentType = HttpRequestParameter.JsonHttpContentType,
                Body = JsonTools.Serialize(request, context),
                WaitScreenWithCancelButton = autoWaitScreen,
                Headers = new FlowDictionary<string, string>()
            };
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
            return new WorkflowResponse<TResponse> { Succeeded = true, Data = data, ApiRequest = parameter.Body, ApiResponse = http.Data.Content };
        }
    }
}
