using System.Globalization;
using TorreRix.Engine;
using TorreRix.Engine.Core;

/// <summary>
/// Report downloads from the mobile dispatch server: a GET on the report's route, the answer saved
/// in a local file. The calls carry the route and query only; the dispatcher adds its server's URL.
/// </summary>
internal static partial class MobileDispatchHelpers
{
    internal static RequestDispatcher.WebServiceCall GetTransportsReport(int internalMissionId, TransportReportTypesEnum reportType)
    {
        return CreateReportCall("GetTransportsReport", string.Format(CultureInfo.InvariantCulture, "?transportId={0}&reportType={1}", internalMissionId, (int)reportType));
    }

    internal static RequestDispatcher.WebServiceCall GetLinehaulTransportsReport(int linehaulId)
    {
        return CreateReportCall("GetLinehaulTransportsReport", string.Format(CultureInfo.InvariantCulture, "?linehaulId={0}", linehaulId));
    }

    internal static RequestDispatcher.WebServiceCall CreateDownloadFileRequest(int roundId)
    {
        return CreateReportCall("GetRoundTransportsReport", string.Format(CultureInfo.InvariantCulture, "?roundId={0}", roundId));
    }

    private static RequestDispatcher.WebServiceCall CreateReportCall(string route, string queryString)
    {
        var call = new RequestDispatcher.WebServiceCall();
        call.SetPath(route);
        call.SetQueryString(queryString);
        call.SetMethod(HttpRequestParameter.GetHttpVerb);
        return call;
    }
}

internal sealed partial class RequestDispatcher
{
    /// <summary>
    /// Saves the report the call asks for in fileName, from this dispatcher's server.
    /// </summary>
    internal IWorkflowResponse DownloadReportAsync(WebServiceCall call, string fileName, WorkflowContext workflowContext)
    {
        call.SetUrl((DispatchApiRoutes.BaseUrlOf(Parameters.Mode, workflowContext) ?? string.Empty).TrimEnd('/') + "/");
        return DownloadFile(call, fileName, workflowContext);
    }
}
