using TorreRix.Engine.API.DispatchOrderer.Addresses;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.Core.Interfaces;
using System.Collections.Generic;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// DownloadOrdererAddresses on DispatchOrderer: the signed-in orderer's addresses, each with its
    /// favourite flag; the answer becomes the iterator's view models.
    /// </summary>
    internal static class OrdererApiImplementation
    {
        internal static IWorkflowResponse DownloadOrdererAddresses(WorkflowContext context, DownloadOrdererAddresses action)
        {
            var filter = new AddressWithOrdererFavoriteFlagV1Dto { IsOrdererFavorite = !action.AlsoDownloadCustomerFavoriteAddresses };
            var response = DispatchApiRoutes.Send<List<AddressWithOrdererFavoriteFlagV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<AddressWithOrdererFavoriteFlagV1Dto, ViewModels.DispatchOrderer.AddressWithOrdererFavoriteFlagViewModel>(action, response.Data, context) : response;
        }
    }

    /// <summary>
    /// DownloadOrdererAddresses on DispatchWeb: the favourite addresses of the signed-in customer.
    /// </summary>
    internal static class WebApiImplementation
    {
        internal static IWorkflowResponse DownloadOrdererAddresses(WorkflowContext context, DownloadOrdererAddresses action)
        {
            var customerCode = RequestApiRegistry.GetCustomerCode(context);
            if (!customerCode.Succeeded)
                return customerCode;
            var response = DispatchWebRequests.Send<FavoritesUserAddressResponse>(new FavoritesUserAddressRequest { CustomerCode = customerCode.Data }, action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<API.DispatchWeb.Address, ViewModels.DispatchWeb.AddressViewModel>(action, response.Data?.Addresses, context) : response;
        }
    }
}
