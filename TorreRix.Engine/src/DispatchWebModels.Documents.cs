using System.Globalization;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

internal static partial class DispatchWebModels
{
    /// <summary>
    /// Fetches a pending shipment document (its track id and download guid) from the DispatchWeb
    /// file service into its local file: Data is true once the file is saved; a failed call keeps
    /// the request's flags (network, server, cancelled).
    /// </summary>
    internal static IWorkflowResponse<bool> GetNextResult(PendingShipmentDocumentCache request, WorkflowContext context)
    {
        var call = new RequestDispatcher.WebServiceCall();
        call.SetUrl(context.Engine.Options.DispatchWeb.DispatchWebWebServiceUrl);
        call.SetPath("/Services/api/file/DownloadFromFtpFile");
        call.SetQueryString(string.Format(CultureInfo.InvariantCulture, "?trackId={0}&Guid={1}&Filename={2}&DirectDownload=true",
            RequestDispatcher.UrlEncode(request.TrackId), RequestDispatcher.UrlEncode(request.DownloadGuid), RequestDispatcher.UrlEncode(request.DocumentName)));
        call.SetMethod(HttpRequestParameter.GetHttpVerb);
        var dispatcher = new RequestDispatcher(new RequestDispatcher.ServiceParameter { Mode = RequestApiDestinationEnum.DispatchWeb, Debug = context.Engine.Options.Diagnostic.Debug });
        IWorkflowResponse response = dispatcher.DownloadFile(call, request.DocumentName, context);
        return new WorkflowResponse<bool>(response) { Data = response.Succeeded };
    }
}
