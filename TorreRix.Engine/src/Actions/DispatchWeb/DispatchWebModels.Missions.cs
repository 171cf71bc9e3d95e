using TorreRix.Engine;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;

internal static partial class DispatchWebModels
{
    /// <summary>
    /// The price of a shipment (and of its return shipment, if any): the answer carries both priced.
    /// </summary>
    internal static WorkflowResponse<ComputePriceResponse> ComputeMissionPrice(WorkflowContext context, Shipment shipment, Shipment returnShipment, bool autoWaitScreen)
    {
        return Execute<ComputePriceResponse>(new ComputePriceRequest { Shipment = shipment, ReturnShipment = returnShipment }, autoWaitScreen, context);
    }
}

internal static partial class DispatchWebModels
{
    /// <summary>
    /// The columns of the orderer's missions view for that profile (GetCustomMissionsViewProfile).
    /// </summary>
    internal static WorkflowResponse<System.Collections.Generic.List<CustomMissionsViewColumnDescription>> GetColumnDescriptions(bool autoWaitScreen, MissionsProfileType profile, WorkflowContext context)
    {
        var response = Execute<CustomMissionsViewProfileResponse>(new GetCustomMissionsViewProfileRequest { Profile = profile }, autoWaitScreen, context);
        if (!response.Succeeded)
        {
            return new WorkflowResponse<System.Collections.Generic.List<CustomMissionsViewColumnDescription>>(response) { Succeeded = false };
        }
        return new WorkflowResponse<System.Collections.Generic.List<CustomMissionsViewColumnDescription>> { Succeeded = true, Data = response.Data?.Columns ?? new System.Collections.Generic.List<CustomMissionsViewColumnDescription>() };
    }
}

internal static partial class DispatchWebModels
{
    /// <summary>
    /// Creates the orderer's account (UserAccountRegistration). When the creation fails, the
    /// answer's holder says whether an account of that email already exists (ExistUser).
    /// </summary>
    internal static WorkflowResponse<OrderingPartyHolder> RegisterOrdererAccount(bool autoWaitScreen, UserAccountRegistration registration, WorkflowContext context)
    {
        var response = Execute<UserAccountRegistrationResponse>(new UserAccountRegistrationRequest { UserAccountRegistration = registration }, autoWaitScreen, context);
        if (response.Succeeded)
        {
            return new WorkflowResponse<OrderingPartyHolder> { Succeeded = true, Data = new OrderingPartyHolder(), ApiRequest = response.ApiRequest, ApiResponse = response.ApiResponse };
        }

        var exists = Execute<ExistUserResponse>(new ExistUserRequest { UserToCheckCode = registration.Email, AlsoCheckWebIdentifier = true }, autoWaitScreen, context);
        return new WorkflowResponse<OrderingPartyHolder>(response) { Succeeded = false, Data = new OrderingPartyHolder(exists.Succeeded && exists.Data != null && exists.Data.Exist) };
    }

    public sealed partial class OrderingPartyHolder
    {
        internal OrderingPartyHolder(bool alreadyExists = false)
        {
            this.alreadyExists = alreadyExists;
        }

        /// <summary>
        /// The orderer already has an account.
        /// </summary>
        internal bool AlreadyExists() => alreadyExists;
    }
}
