using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;

/// <summary>
/// Address lookup by id in the signed-in driver's cache.
/// </summary>
internal static partial class AddressFilterCapture
{
    /// <summary>
    /// The address of that id among the driver's additional addresses, circuit addresses, then the
    /// points of the cached transports. Data is null when no such address is cached; the response
    /// fails when no driver is signed in.
    /// </summary>
    internal static WorkflowResponse<Address> GetAddress(int addressId, WorkflowContext workflowContext)
    {
        var cache = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache;
        if (cache == null)
            return new WorkflowResponse<Address> { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("DriverNotAuthenticated", workflowContext) };

        var address = cache.AddressesAdditionnelles?.FirstOrDefault(item => item != null && item.AddressId == addressId)
            ?? cache.CircuitAddressSet?.FirstOrDefault(item => item != null && item.AddressId == addressId);
        if (address == null && cache.Ordres != null)
        {
            var point = cache.Ordres.Values.Where(mission => mission != null)
                .SelectMany(mission => new[] { mission.PickedUpPoint, mission.DeliveryPoint })
                .FirstOrDefault(item => item != null && item.AddressId == addressId);
            address = AddressConverter.ToAddress(point);
        }

        return new WorkflowResponse<Address> { Succeeded = true, Data = address };
    }
}
