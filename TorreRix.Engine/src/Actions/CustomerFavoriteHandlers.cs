using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchUser.Addresses;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// DownloadCustomerFavoriteAddresses on DispatchUser: the customer's favourite addresses whose
    /// name matches the filter; they become the iterator's view models.
    /// </summary>
    internal static class CustomerFavoriteHandlers
    {
        internal static IWorkflowResponse CustomerFavoriteAddresses(WorkflowContext context, string customerCode, string addressNameFilter, DownloadCustomerFavoriteAddresses action)
        {
            var filter = new { CustomerCode = customerCode, Address = new AddressV1Dto { Name = addressNameFilter } };
            var response = DispatchApiRoutes.Send<List<CustomerFavoriteAddressV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, typeof(CustomerFavoriteAddressV1Dto), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<CustomerFavoriteAddressV1Dto, ViewModels.DispatchUser.DispatchCustomerFavoriteAddressViewModel>(action, response.Data, context) : response;
        }
    }
}

/// <summary>
/// DownloadCustomerFavoriteAddresses on DispatchWeb: the customer's favourite addresses (FavoritesUserAddress),
/// those whose name contains the filter (case ignored).
/// </summary>
internal static partial class TextCapture
{
    internal static IWorkflowResponse CustomerFavoriteAddresses(WorkflowContext context, string customerCode, string addressNameFilter, DownloadCustomerFavoriteAddresses action)
    {
        var response = DispatchWebRequests.Send<FavoritesUserAddressResponse>(new FavoritesUserAddressRequest { CustomerCode = customerCode }, action.AutoWaitScreen, context);
        if (!response.Succeeded)
            return response;
        var addresses = (response.Data?.Addresses ?? new List<TorreRix.Engine.API.DispatchWeb.Address>()).FindAll(address => address != null
            && (addressNameFilter.IsNullOrWhiteSpace() || (address.Name ?? string.Empty).IndexOf(addressNameFilter, System.StringComparison.OrdinalIgnoreCase) >= 0));
        return ViewModelFactories.OnDownloadSucceeded<TorreRix.Engine.API.DispatchWeb.Address, TorreRix.Engine.ViewModels.DispatchWeb.AddressViewModel>(action, addresses, context);
    }
}
