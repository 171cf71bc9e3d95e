using TorreRix.Engine;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions.DispatchWeb;

internal static partial class DispatchWebModels
{
    /// <summary>
    /// Sends a DispatchWeb request with the signed-in orderer's credential (DispatchWebRequests).
    /// </summary>
    internal static WorkflowResponse<TResponse> Execute<TResponse>(RequestType request, bool autoWaitScreen, WorkflowContext context)
        where TResponse : ResponseType
    {
        return DispatchWebRequests.Send<TResponse>(request, autoWaitScreen, context);
    }

    /// <summary>
    /// The customer's regular order groups: the answer is typed by the request.
    /// </summary>
    internal static WorkflowResponse<GetClientRegularOrdersGroupsResponse> Execute(GetClientRegularOrdersGroupsRequest request, bool autoWaitScreen, WorkflowContext context)
    {
        return Execute<GetClientRegularOrdersGroupsResponse>(request, autoWaitScreen, context);
    }
}

internal static partial class DispatchWebModels
{
    /// <summary>
    /// The address of that id (LoadAddress).
    /// </summary>
    internal static WorkflowResponse<TorreRix.Engine.API.DispatchWeb.Address> GetAddress(bool autoWaitScreen, int addressId, WorkflowContext context)
    {
        var response = Execute<LoadAddressResponse>(new LoadAddressRequest { AddressId = addressId }, autoWaitScreen, context);
        return response.Succeeded ? new WorkflowResponse<TorreRix.Engine.API.DispatchWeb.Address> { Succeeded = true, Data = response.Data?.Address } : new WorkflowResponse<TorreRix.Engine.API.DispatchWeb.Address>(response) { Succeeded = false };
    }

    /// <summary>
    /// The address of that external code in the agency (GetAddressFromExternCode).
    /// </summary>
    internal static WorkflowResponse<TorreRix.Engine.API.DispatchWeb.Address> GetAddress(bool autoWaitScreen, string externalAddressCode, string agencyCode, WorkflowContext context)
    {
        var response = Execute<GetAddressFromExternCodeResponse>(new GetAddressFromExternCodeRequest { ExternCode = externalAddressCode, AgencyCode = agencyCode }, autoWaitScreen, context);
        return response.Succeeded ? new WorkflowResponse<TorreRix.Engine.API.DispatchWeb.Address> { Succeeded = true, Data = response.Data?.Address } : new WorkflowResponse<TorreRix.Engine.API.DispatchWeb.Address>(response) { Succeeded = false };
    }
}
