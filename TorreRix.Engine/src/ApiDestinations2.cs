using System;
using System.Collections.Generic;
using System.Net;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine
{
    /// <summary>
    /// The APIs a session can reach, and one handle per API (system value resolvers, raw posts to
    /// a path of the API's server).
    /// </summary>
    internal static class ApiDestinations2
    {
        private static readonly object Sync = new object();
        private static readonly Dictionary<RequestApiDestinationEnum, ApiDestination> Handles = new Dictionary<RequestApiDestinationEnum, ApiDestination>();

        /// <summary>
        /// The APIs the engine has a session for, in order; with none, the API of the workflow's
        /// credential type. The first one is a request's default destination.
        /// </summary>
        internal static List<RequestApiDestinationEnum> GetPossibleApiDestinations(WorkflowContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
            var destinations = new List<RequestApiDestinationEnum>();
            var sessions = context.Engine.GetLocalizationService()?.GetRequestApiDestinations();
            if (sessions != null)
                destinations.AddRange(sessions);
            var byCredential = OfCredentialType(context.Engine.Options.TypeIdentifiantConnexion);
            if (!destinations.Contains(byCredential))
                destinations.Add(byCredential);
            return destinations;
        }

        /// <summary>
        /// Same as GetPossibleApiDestinations.
        /// </summary>
        internal static List<RequestApiDestinationEnum> GetDestinations(WorkflowContext context) => GetPossibleApiDestinations(context);

        /// <summary>
        /// The API that serves a credential type.
        /// </summary>
        internal static RequestApiDestinationEnum OfCredentialType(CredentialTypeEnum credentialType)
        {
            switch (credentialType)
            {
                case CredentialTypeEnum.DonneurOrdre:
                    return RequestApiDestinationEnum.DispatchOrderer;
                case CredentialTypeEnum.Exploitant:
                    return RequestApiDestinationEnum.DispatchUser;
                case CredentialTypeEnum.Utilisateur:
                    return RequestApiDestinationEnum.DispatchQuai;
                default:
                    return RequestApiDestinationEnum.DispatchMobile;
            }
        }

        /// <summary>
        /// The handle of an API (one per API, made on first use).
        /// </summary>
        internal static ApiDestination Get(RequestApiDestinationEnum api)
        {
            lock (Sync)
            {
                ApiDestination handle;
                if (!Handles.TryGetValue(api, out handle))
                    Handles[api] = handle = new ApiDestination(api);
                return handle;
            }
        }

        internal static ApiDestination GetRequestApiDestination(RequestApiDestinationEnum api) => Get(api);

        internal sealed class ApiDestination
        {
            private readonly Dictionary<string, RequestHandlerBase.ResponseResolver> _systemValueResolvers = new Dictionary<string, RequestHandlerBase.ResponseResolver>();

            internal ApiDestination(RequestApiDestinationEnum api)
            {
                Api = api;
            }

            internal RequestApiDestinationEnum Api { get; }

            /// <summary>
            /// The system values this API can give (WorkflowManager.GetSystemValue), by key.
            /// Empty until resolvers are registered.
            /// </summary>
            internal Dictionary<string, RequestHandlerBase.ResponseResolver> GetSystemValueResolvers() => _systemValueResolvers;

            internal void RegisterSystemValue(string key, RequestHandlerBase.ResponseResolver resolver) => _systemValueResolvers[key] = resolver;

            /// <summary>
            /// The server's base URL: the options' URL of the API (DispatchApiRoutes.BaseUrlOf); the
            /// GPS APIs use the geolocation options' URLs.
            /// </summary>
            internal string GetBaseUrl(WorkflowContext context)
            {
                switch (Api)
                {
                    case RequestApiDestinationEnum.DispatchLegacyGeolocation:
                        return context.Engine.Options.DispatchGeoloc.URLWebServiceDgeoloc;
                    case RequestApiDestinationEnum.DispatchOpenGeolocation:
                        return context.Engine.Options.DispatchGeoloc.OpenGeolocationApiUrl;
                    default:
                        return DispatchApiRoutes.BaseUrlOf(Api, context);
                }
            }

            /// <summary>
            /// Posts request as JSON to path on the API's server through the platform
            /// (IPlatformSpecific.SendRequest). A status other than 200 is a server refusal.
            /// </summary>
            internal IWorkflowResponse PostRequest<TRequest>(TRequest request, string path, int timeoutSeconds, bool showWaitScreen, WorkflowContext context)
            {
                var parameter = new HttpBodyRequestParameter
                {
                    Url = (GetBaseUrl(context) ?? string.Empty).TrimEnd('/') + "/" + (path ?? string.Empty).TrimStart('/'),
                    HttpMethod = HttpRequestParameter.PostHttpVerb,
                    ContentType = HttpRequestParameter.JsonHttpContentType,
                    Body = JsonTools.Serialize(request, context),
                    WaitScreenWithCancelButton = showWaitScreen,
                    Headers = new FlowDictionary<string, string>()
                };
                if (timeoutSeconds > 0)
                    parameter.TimeoutInSeconds = timeoutSeconds;
                var http = WorkflowEngine.PlatformSpecific.SendRequest(parameter, context);
                if (!http.Succeeded || http.Data == null)
                    return new WorkflowResponse(false) { IsNetworkError = true, Error = http.Error, UserFriendlyErrorMessage = http.UserFriendlyErrorMessage, ApiRequest = parameter.Body };
                if (http.Data.StatusCode != HttpStatusCode.OK)
                    return new WorkflowResponse(false)
                    {
                        IsServerError = true,
                        IsBadCredentialError = http.Data.StatusCode == HttpStatusCode.Unauthorized,
                        UserFriendlyErrorMessage = http.Data.Content.IsNullOrWhiteSpace() ? http.Data.ReasonPhrase : http.Data.Content,
                        ApiRequest = parameter.Body,
                        ApiResponse = http.Data.Content
                    };
                return new WorkflowResponse(true) { ApiRequest = parameter.Body, ApiResponse = http.Data.Content };
            }
        }
    }
}
