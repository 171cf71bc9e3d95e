using TorreRix.Engine;

/// <summary>
/// The customer code of the DispatchWeb and DispatchOrderer sessions (RequestApiRegistry's response
/// providers): the signed-in ordering party's code.
/// </summary>
internal static class CustomerViewCache
{
    internal static WorkflowResponse<string> GetWebResponse(WorkflowContext a_Context) => CustomerQueries.GetOrdererCode(a_Context, RequestApiDestinationEnum.DispatchWeb);
}

internal static class CustomerQueries
{
    internal static WorkflowResponse<string> GetOrdererResponse(WorkflowContext a_Context) => GetOrdererCode(a_Context, RequestApiDestinationEnum.DispatchOrderer);

    internal static WorkflowResponse<string> GetOrdererCode(WorkflowContext a_Context, RequestApiDestinationEnum a_Destination)
    {
        var orderer = a_Context.Engine.GetLocalizationService().GetCurrentApiServer(a_Destination) as OrdererContext;
        if (orderer?.Orderer == null)
            return new WorkflowResponse<string> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("CustomerCodeNotFound", a_Context) };
        return new WorkflowResponse<string> { Succeeded = true, Data = orderer.Orderer.Code };
    }
}
