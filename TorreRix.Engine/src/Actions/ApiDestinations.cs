using System;
using System.Globalization;
using System.Text;
using TorreRix.Engine.API;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The authentication headers of a request (HttpRequest): Basic (client id and secret, or the
    /// client id with its ERK access key of the licence), Bearer, and the standard Azure Relay
    /// shared access signature of the relay path.
    /// </summary>
    internal static class ApiDestinations
    {
        private const string AuthorizationHeader = "Authorization";
        private const string RelayAuthorizationHeader = "ServiceBusAuthorization";
        private const string RelayKeyName = "RootManageSharedAccessKey";

        internal sealed class ApiDestinationBase
        {
            internal RequestApiDestinationEnum Api { get; set; }
            internal bool UseBasicAuthorization { get; set; }
            internal string ApplicationClientId { get; set; }
            internal string ApplicationClientSecret { get; set; }
            internal bool UseErkAccessKey { get; set; }
            internal string ErkAccessClientId { get; set; }
            internal bool UseBearerAuthorization { get; set; }
            internal string BearerSessionToken { get; set; }
            internal bool UseAzureRelayAuthorization { get; set; }
            internal string AzureRelaySharedAccessKey { get; set; }
            internal string AzureRelayWebServicePath { get; set; }
            internal bool IgnoreAzureRelayAuthorizationIfKeyNotSet { get; set; }
        }

        internal static void ConfigureRequest(ApiDestinationBase destination, RequestDispatcher.WebServiceCall call, WorkflowContext context)
        {
            var headers = call.RequestHeaders;
            if (destination.UseErkAccessKey)
            {
                var clientId = WorkflowEngine.ReplaceTagsInternal(context, destination.ErkAccessClientId, null);
                headers.Set(AuthorizationHeader, Basic(clientId, AccessKeyBuilder.Construct(context.Engine.Options.CodeLicence, clientId)));
            }
            else if (destination.UseBasicAuthorization)
            {
                headers.Set(AuthorizationHeader, Basic(WorkflowEngine.ReplaceTagsInternal(context, destination.ApplicationClientId, null), WorkflowEngine.ReplaceTagsInternal(context, destination.ApplicationClientSecret, null)));
            }

            if (destination.UseBearerAuthorization)
                headers.Set(AuthorizationHeader, "Bearer " + WorkflowEngine.ReplaceTagsInternal(context, destination.BearerSessionToken, null));

            if (destination.UseAzureRelayAuthorization)
            {
                var key = WorkflowEngine.ReplaceTagsInternal(context, destination.AzureRelaySharedAccessKey, null);
                if (key.IsNullOrWhiteSpace())
                {
                    if (!destination.IgnoreAzureRelayAuthorizationIfKeyNotSet)
                        throw new InvalidOperationException(nameof(destination.AzureRelaySharedAccessKey));
                    return;
                }

                var path = WorkflowEngine.ReplaceTagsInternal(context, destination.AzureRelayWebServicePath, null);
                headers.Set(RelayAuthorizationHeader, SharedAccessSignature((path.IsNullOrWhiteSpace() ? call.Url : path), key));
            }
        }

        private static string Basic(string user, string password)
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        /// <summary>
        /// A shared access signature of the resource valid one hour.
        /// </summary>
        private static string SharedAccessSignature(string resourceUri, string key)
        {
            var encodedUri = Uri.EscapeDataString(resourceUri.ToLowerInvariant());
            var expiry = ((long)(DateTime.UtcNow.AddHours(1) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString(CultureInfo.InvariantCulture);
            var signature = WorkflowEngine.PlatformSpecific.ComputeSha256(key, encodedUri + "\n" + expiry);
            return string.Format(CultureInfo.InvariantCulture, "SharedAccessSignature sr={0}&sig={1}&se={2}&skn={3}", encodedUri, Uri.EscapeDataString(signature), expiry, RelayKeyName);
        }
    }

    internal static class HttpRequestV2
    {
        /// <summary>
        /// The Accept of a request: any type.
        /// </summary>
        internal const string DefaultContentTypeMimeType = "*/*";
    }
}
