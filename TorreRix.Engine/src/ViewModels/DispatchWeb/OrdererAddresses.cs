using TorreRix.Engine.API.DispatchWeb;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// Web addresses of the signed-in ordering party (OrdererContext.Addresses).
    /// </summary>
    internal static class OrdererAddresses
    {
        /// <summary>
        /// The cached address of that id; Data is null when it is not cached, the response fails
        /// when no ordering party is signed in.
        /// </summary>
        internal static WorkflowResponse<Address> GetAddress(int addressId, WorkflowContext workflowContext)
        {
            var orderer = workflowContext.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            if (orderer?.Addresses == null)
                return new WorkflowResponse<Address> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("OrdererNotAuthenticated", workflowContext) };
            return new WorkflowResponse<Address> { Succeeded = true, Data = orderer.Addresses.ContainsKey(addressId) ? orderer.Addresses[addressId] : null };
        }
    }
}
